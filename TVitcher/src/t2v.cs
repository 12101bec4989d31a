using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;
using System.Collections.Generic;
using System.Linq;
using Renlarel.TwitterLibrary;

namespace TVitcher
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
  internal class texts
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (object.ReferenceEquals((object) TVitcher.texts.resourceMan, (object) null))
        {
          ResourceManager manager = new ResourceManager("TVitcher.texts", typeof (TVitcher.texts).Assembly);
          TVitcher.texts.resourceMan = manager;
        }
        return TVitcher.texts.resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get
      {
        return TVitcher.texts.resourceCulture;
      }
      set
      {
        TVitcher.texts.resourceCulture = value;
      }
    }

    internal static string get_next_list
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("get_next_list", TVitcher.texts.resourceCulture);
      }
    }

    internal static string help_url
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("help_url", TVitcher.texts.resourceCulture);
      }
    }

    internal static string input_user_name
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("input_user_name", TVitcher.texts.resourceCulture);
      }
    }

    internal static string message_post
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("message_post", TVitcher.texts.resourceCulture);
      }
    }

    internal static string mode_change
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("mode_change", TVitcher.texts.resourceCulture);
      }
    }

    internal static string mode_directmessage
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("mode_directmessage", TVitcher.texts.resourceCulture);
      }
    }

    internal static string mode_home
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("mode_home", TVitcher.texts.resourceCulture);
      }
    }

    internal static string mode_list
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("mode_list", TVitcher.texts.resourceCulture);
      }
    }

    internal static string mode_search
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("mode_search", TVitcher.texts.resourceCulture);
      }
    }

    internal static string mode_user
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("mode_user", TVitcher.texts.resourceCulture);
      }
    }

    internal static string next_tweet
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("next_tweet", TVitcher.texts.resourceCulture);
      }
    }

    internal static string no_friends
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("no_friends", TVitcher.texts.resourceCulture);
      }
    }

    internal static string no_list
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("no_list", TVitcher.texts.resourceCulture);
      }
    }

    internal static string no_tweet
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("no_tweet", TVitcher.texts.resourceCulture);
      }
    }

    internal static string not_login
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("not_login", TVitcher.texts.resourceCulture);
      }
    }

    internal static string rewind_tweet
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("rewind_tweet", TVitcher.texts.resourceCulture);
      }
    }

    internal static string search_query
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("search_query", TVitcher.texts.resourceCulture);
      }
    }

    internal static string t2v_url
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("t2v_url", TVitcher.texts.resourceCulture);
      }
    }

    internal static string too_long_tweet
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("too_long_tweet", TVitcher.texts.resourceCulture);
      }
    }

    internal static string toptweets
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("toptweets", TVitcher.texts.resourceCulture);
      }
    }

    internal static string twitter_search
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("twitter_search", TVitcher.texts.resourceCulture);
      }
    }

    internal static string update_found
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("update_found", TVitcher.texts.resourceCulture);
      }
    }

    internal static string update_not_found
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("update_not_found", TVitcher.texts.resourceCulture);
      }
    }

    internal static string update_tweets
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("update_tweets", TVitcher.texts.resourceCulture);
      }
    }

    internal static string various_places_caption
    {
      get
      {
        return TVitcher.texts.ResourceManager.GetString("various_places_caption", TVitcher.texts.resourceCulture);
      }
    }

    internal texts()
      : base()
    {
    }
  }

  internal class TweetStore
  {
    private List<Tweet> tweets;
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
      this.firstId = new long?();
      this.lastId = new long?();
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
        this.currentIndex = this.currentIndex + 1;
        return this.tweets[this.currentIndex];
      }
      return (Tweet) null;
    }

    public bool hasNextTweet()
    {
      return this.tweets.Count<Tweet>() > this.currentIndex + 1;
    }

    public void Update(List<Status> newTweets)
    {
      if (newTweets.Count == 0)
      {
        this.currentIndex = this.tweets.Count<Tweet>();
        return;
      }
      this.tweets.Clear();
      this.currentIndex = -1;
      foreach (Status status in newTweets)
        this.tweets.Add(new Tweet(status));
      this.firstId = new long?(this.tweets.First<Tweet>().Id);
      this.lastId = new long?(this.tweets.Last<Tweet>().Id);
    }

    public void Update(List<DirectMessage> newMessages)
    {
      if (newMessages.Count == 0)
      {
        this.currentIndex = this.tweets.Count<Tweet>();
        return;
      }
      this.tweets.Clear();
      this.currentIndex = -1;
      foreach (DirectMessage directMessage in newMessages)
        this.tweets.Add(new Tweet(directMessage));
      this.firstId = new long?(this.tweets.First<Tweet>().Id);
      this.lastId = new long?(this.tweets.Last<Tweet>().Id);
    }

    public void Update(SearchResult result)
    {
      if (result.Items.Count == 0)
      {
        this.currentIndex = this.tweets.Count<Tweet>();
        return;
      }
      this.tweets.Clear();
      this.currentIndex = -1;
      foreach (SearchResult.Item item in result.Items)
        this.tweets.Add(new Tweet(item));
      this.firstId = new long?(this.tweets.First<Tweet>().Id);
      this.lastId = new long?(this.tweets.Last<Tweet>().Id);
    }

    public TweetStore()
      : base()
    {
      List<Tweet> list = new List<Tweet>();
      this.tweets = list;
      this.currentIndex = -1;
      this.firstId = new long?();
      this.lastId = new long?();
    }
  }
}
