/*
 * Runs the library's client against a server reached over HTTP and checks each request kind
 * against fixed data on that server. Two helpers drive the PIN flow, one fetching the PIN and one
 * building a signed-in client from it. Every test makes its own client, so no client state is
 * shared between tests. Some tests work with no sign-in and others call SignedIn first. The tests
 * check signing, timelines, paging, search, trends and rate limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Renlarel.TwitterLibrary;
using Xunit;

namespace Tests
{
	/// <summary>Client against the Twitter stand-in (tests/run.sh starts it and sets RENLAREL_TWITTER_BASE_URL).</summary>
	public class TwitterTests
	{
		/// <summary>
		/// Downloads the authorize page and takes the digits from the element whose id is pin. If
		/// the pattern doesn't match, the group value is an empty string, so the Assert in SignedIn
		/// then fails.
		/// </summary>
		internal static string Pin(string authorizeUrl)
		{
			string page = new WebClient().DownloadString(authorizeUrl);
			return Regex.Match(page, "id=\"pin\">(\\d+)<").Groups[1].Value;
		}

		internal static Client SignedIn()
		{
			Client client = new Client("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			// The Assert makes a failed sign-in show up here rather than as a confusing failure
			// later in the calling test.
			Assert.True(client.authorize(Pin(client.getAuthorizeUrl())));
			return client;
		}

		[Fact]
		public void SignInWithPinThenTokenPairThenReset()
		{
			Client client = SignedIn();
			Assert.Equal("hanako", client.User.ScreenName);
			Assert.Equal("hanako", client.account_verifyCredintials().ScreenName);

			Client again = new Client("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			// Authorizing with the first client's token pair checks that a saved pair works
			// without a new PIN. Reset must then clear both the authorized state and User.
			Assert.True(again.authorize(client.Oauth.Token, client.Oauth.TokenSecret));
			again.reset();
			Assert.False(again.isAuthorized());
			Assert.Null(again.User);
		}

		[Fact]
		public void WrongPinLeavesClientUnauthorized()
		{
			Client client = new Client("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			string right = Pin(client.getAuthorizeUrl());
			// This picks a seven-digit PIN that can never equal the real one. If the real PIN is
			// 0000000 the test sends 1111111, and otherwise it sends 0000000.
			Assert.False(client.authorize(right == "0000000" ? "1111111" : "0000000"));
			Assert.False(client.isAuthorized());
		}

		[Fact]
		public void BadSignatureIsRefused()
		{
			Client client = new Client("YOUR_CONSUMER_KEY", "WRONG_SECRET");
			// A wrong consumer secret makes the signature invalid, so the server's 401 surfaces as
			// a WebException whose Response is an HttpWebResponse.
			WebException e = Assert.Throws<WebException>(() => client.statuses_userTimeline("TVitcher", null));
			Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)e.Response).StatusCode);
			Client forged = SignedIn();
			// Keeps the valid token but swaps its secret, so only the token part of the signing
			// key is wrong.
			forged.Oauth.setToken(forged.Oauth.Token, "forged");
			Assert.Throws<WebException>(() => forged.account_verifyCredintials());
		}

		[Fact]
		public void TimelinesOfEachKind()
		{
			Client client = SignedIn();
			List<Status> home = client.statuses_homeTimeline(null);
			Assert.Equal(10, home.Count);
			// The first Id is lower than the last, so this list is expected in ascending order.
			Assert.True(home.First().Id < home.Last().Id);
			Assert.All(client.statuses_userTimeline("TVitcher", null), s => Assert.Equal("TVitcher", s.User.ScreenName));
			Assert.All(client.list_userListsStatuses("hanako", "news", null), s => Assert.Contains(s.User.ScreenName, new[] { "alice", "bob" }));
			Assert.NotEmpty(client.statuses_publicTimeline());
		}

		[Fact]
		public void SinceIdAndReverseOrderPickTheRightStatuses()
		{
			Client client = new Client("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			List<long> all = client.statuses_userTimeline("TVitcher_en", null).Select(s => s.Id).ToList();
			// Only ids up to 112 are compared, so any newer statuses can't break the check.
			Assert.Equal(new long[] { 102, 107, 112 }, all.Where(id => id <= 112).ToArray());
			// A since id of 102 leaves out 102 itself, so the bound is exclusive.
			Assert.Equal(new long[] { 107, 112 }, client.statuses_userTimeline("TVitcher_en", 102).Select(s => s.Id).Where(id => id <= 112).ToArray());
			// The reverse call with 107 returns exactly the entries up to and including 107,
			// oldest first.
			Assert.Equal(new long[] { 102, 107 }, client.statuses_userTimelineReverse("TVitcher_en", 107).Select(s => s.Id).ToArray());
		}

		[Fact]
		public void PostStatusShowsInOwnTimeline()
		{
			Client client = SignedIn();
			// The hex Guid makes the text unique on every run. The later lookup matches by Id.
			string text = "Posted from a test " + Guid.NewGuid().ToString("N");
			Status posted = client.statuses_update(text);
			Assert.Equal(text, posted.Text);
			Assert.Contains(client.statuses_userTimeline("hanako", null), s => s.Id == posted.Id);
		}

		[Fact]
		public void DirectMessages()
		{
			List<DirectMessage> messages = SignedIn().directMessages(null);
			Assert.Equal(new long[] { 201, 202, 203 }, messages.Select(m => m.Id).ToArray());
			Assert.Equal("taro", messages[0].Sender.ScreenName);
		}

		[Fact]
		public void SearchAnyLanguageOrJapaneseOnly()
		{
			Client client = new Client("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			SearchResult any = client.search("park", null);
			Assert.NotEmpty(any.Items);
			Assert.All(any.Items, i => Assert.Contains("park", i.Text.ToLower()));
			Assert.Empty(client.searchJa("park", null).Items);
			// The word park gives no Japanese-only results, but a Japanese word gives exactly one
			// author.
			Assert.Equal(new[] { "taro" }, client.searchJa("公園", null).Items.Select(i => i.FromUser).ToArray());
		}

		[Fact]
		public void TrendsComeFromRecentWords()
		{
			Client client = new Client("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			Assert.Contains("#weekend", client.trends_current(false));
			Assert.DoesNotContain("#weekend", client.trends_current(true));
		}

		[Fact]
		public void FriendsOverEveryCursorPage()
		{
			List<User> friends = SignedIn().statuses_friends("hanako");
			// The exact sequence must match, so a missing, repeated or reordered page fails.
			Assert.Equal(new[] { "TVitcher", "TVitcher_en", "taro", "alice", "bob" }, friends.Select(u => u.ScreenName).ToArray());
		}

		[Fact]
		public void ListsAndSubscriptionsOverEveryCursorPage()
		{
			Client client = SignedIn();
			Assert.Equal(new[] { "@hanako/news", "@hanako/family", "@hanako/tvitcher" }, client.list_userLists("hanako").Items.Select(l => l.FullName).ToArray());
			Assert.Equal(new[] { "@taro/friends", "@alice/tea" }, client.list_userListsSubscriptions("hanako").Items.Select(l => l.FullName).ToArray());
		}

		[Fact]
		public void ShowUserAndRateLimits()
		{
			Client client = SignedIn();
			User user = client.users_show("TVitcher");
			Assert.Equal("TVitcher", user.ScreenName);
			Assert.EndsWith("/TVitcher.png", user.ProfileImageUrl.AbsolutePath);
			RateLimit signedIn = client.account_rateLimitStatus();
			Assert.Equal(350, signedIn.HourlyLimit);
			// The upper bound of 349 requires that at least one of the 350 hits was already used.
			Assert.InRange(signedIn.RemainingHits, 0, 349);
			// The limit for a caller by IP alone, 150, is expected to differ from the signed-in
			// limit.
			Assert.Equal(150, client.account_rateLimitStatusByIp().HourlyLimit);
		}
	}
}
