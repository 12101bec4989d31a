/*
 * Holds one page of tweets from a timeline, a direct-message list or a search result, and hands
 * them out one at a time through a cursor. Each Update converts the items to Tweet objects,
 * replaces the whole page and records the first and last ids. An empty update keeps the old page
 * but moves the cursor past its end. GetNextTweet advances the cursor before reading, so callers
 * loop on it until it returns null; Rewind or a new page starts them over.
 */
using System.Collections.Generic;
using System.Linq;
using Renlarel.TwitterLibrary;

namespace TVitcher
{
  internal class TweetStore
  {
    private List<Tweet> tweets;
    /// <summary>
    /// Index of the tweet last returned; -1 means none has been read yet, so the next read yields
    /// index 0.
    /// </summary>
    private int currentIndex;
    private long? firstId;
    private long? lastId;

    public int CurrentIndex
    {
      get
      {
        return this.currentIndex;
      }
    }

    public void Rewind()
    {
      this.currentIndex = -1;
    }

    public long? FirstId
    {
      get
      {
        return this.firstId;
      }
    }

    public long? LastId
    {
      get
      {
        return this.lastId;
      }
    }

    public void Clear()
    {
      this.tweets.Clear();
      this.firstId = null;
      this.lastId = null;
      this.currentIndex = -1;
    }

    public int Count
    {
      get
      {
        return this.tweets.Count;
      }
    }

    public Tweet GetNextTweet()
    {
      if (this.hasNextTweet())
      {
        this.currentIndex++;
        return this.tweets[this.currentIndex];
      }
      return null;
    }

    public bool hasNextTweet()
    {
      // With 3 tweets and the cursor at 1, 3 > 2 is true, so one tweet remains; at 2, 3 > 3 is
      // false.
      return this.tweets.Count > this.currentIndex + 1;
    }

    public void Update(List<Status> newTweets)
    {
      if (newTweets.Count == 0)
      {
        this.currentIndex = this.tweets.Count;
        return;
      }
      this.tweets.Clear();
      this.currentIndex = -1;
      foreach (Status status in newTweets)
        this.tweets.Add(new Tweet(status));
      this.firstId = this.tweets.First().Id;
      this.lastId = this.tweets.Last().Id;
    }

    public void Update(List<DirectMessage> newMessages)
    {
      if (newMessages.Count == 0)
      {
        this.currentIndex = this.tweets.Count;
        return;
      }
      this.tweets.Clear();
      this.currentIndex = -1;
      foreach (DirectMessage directMessage in newMessages)
        this.tweets.Add(new Tweet(directMessage));
      this.firstId = this.tweets.First().Id;
      this.lastId = this.tweets.Last().Id;
    }

    public void Update(SearchResult result)
    {
      if (result.Items.Count == 0)
      {
        this.currentIndex = this.tweets.Count;
        return;
      }
      this.tweets.Clear();
      this.currentIndex = -1;
      foreach (SearchResult.Item item in result.Items)
        this.tweets.Add(new Tweet(item));
      this.firstId = this.tweets.First().Id;
      this.lastId = this.tweets.Last().Id;
    }

    public TweetStore()
    {
      this.tweets = new List<Tweet>();
      this.currentIndex = -1;
      this.firstId = null;
      this.lastId = null;
    }
  }
}
