/*
 * Checks single classes directly, without the main window: the tweet cursor, the settings stored
 * under the current user's registry, the text rules that turn a tweet into talk lines, the
 * updater's version comparison and the hourly API call limit. Tests that read settings delete the
 * TVitcher key first, so defaults apply.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using Renlarel.TwitterLibrary;
using TVitcher;
using Xunit;

namespace Tests
{
	/// <summary>The rules the jobs rest on: the tweet store, the config, the text rules, the update check, the API limit.</summary>
	public class RuleTests
	{
		/// <summary>
		/// Builds a Status from the dictionary shape the library parses, with its text derived from
		/// the id so each tweet can be recognised.
		/// </summary>
		static Status StatusOf(long id, string name)
		{
			return new Status(new Dictionary<string, object> {
				{ "id", id }, { "text", "tweet " + id }, { "created_at", "Mon Nov 30 02:43:20 +0000 2026" },
				{ "user", new Dictionary<string, object> { { "screen_name", name }, { "profile_image_url", "http://127.0.0.1/images/" + name + ".png" } } } });
		}

		[Fact]
		public void TweetStoreReadsInOrderRewindsAndKeepsTweetsOnEmptyUpdate()
		{
			TweetStore store = new TweetStore();
			store.Update(new List<Status> { StatusOf(5, "a"), StatusOf(7, "b"), StatusOf(9, "c") });
			// The ids come from the first and last items of the page: 5, 7, 9 give 5 and 9.
			Assert.Equal(new long?[] { 5, 9 }, new[] { store.FirstId, store.LastId });
			Assert.Equal(new long[] { 5, 7 }, new[] { store.GetNextTweet().Id, store.GetNextTweet().Id });
			store.Rewind();
			Assert.Equal(5, store.GetNextTweet().Id);
			// An empty page keeps all three tweets but leaves nothing to read until Rewind or a
			// new page.
			store.Update(new List<Status>());
			Assert.False(store.hasNextTweet());
			Assert.Equal(3, store.Count);
			store.Clear();
			Assert.Null(store.GetNextTweet());
			Assert.Null(store.LastId);
		}

		[Fact]
		public void ConfigDefaultsAndABadStoredValue()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\TVitcher", false);
			Config config = new Config();
			Assert.Equal(LanguageModes.Japanese, config.LanguageMode);
			Assert.Equal(new[] { 15, 60, 10, 100, 0 }, new[] { config.FPS, config.PollingInterval, config.CountPerPage, config.Volume, config.AutoMinimize });
			Assert.Equal("6park", config.Stage);
			Assert.True(config.CheckNewVersion);
			Assert.Equal(new System.Drawing.Rectangle(0, 0, 500, 300), config.HistoryFormPosition);
			// Out-of-range frame rates are expected to be clamped: 90 becomes 60, and -3 becomes
			// 5.
			config.FPS = 90;
			Assert.Equal(60, config.FPS);
			config.FPS = -3;
			Assert.Equal(5, config.FPS);

			config.LanguageMode = LanguageModes.English;
			config.PollingInterval = 150;
			config.save();
			Registry.CurrentUser.CreateSubKey(@"Software\TVitcher").SetValue("FPS", "abc");
			Config loaded = new Config();
			Assert.Equal(LanguageModes.English, loaded.LanguageMode);
			Assert.Equal(60, loaded.PollingInterval); // read after the bad FPS, so left at its default
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\TVitcher", false);
		}

		static ScenarioVariousPlaces Scenario(Config config)
		{
			// A player drawing to its own 320 by 240 window at a short interval, using the default
			// filter file from the filter folder.
			return new ScenarioVariousPlaces(config, new T2VCore.Player(320, 240, false) { Interval = 10 }, FILList.FilterDir() + "\\default.fil");
		}

		[Fact]
		public void TextRulesSplitSentencesReplaceUrlsAndPreFilter()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\TVitcher", false);
			Config config = new Config();
			Assert.NotEmpty(config.Splitter);
			// sentences are split, then packed into talk lines of up to 60 characters in Japanese
			string tvml = Scenario(config).Message("すごいwwww http://example.com/a 見てください、今日の公園はとてもきれいでした。次の休みにもまた行きたいと思います。");
			string[] talks = tvml.Split('\n').Where(l => l.StartsWith("character: talk")).ToArray();
			Assert.Equal(2, talks.Length);
			// The spoken text gets a fixed reading in place of the URL, while the caption keeps
			// the URL as typed.
			Assert.Contains("text=\"すごいwwww ユーアールエル 見てください、今日の公園はとてもきれいでした。\"", talks[0]);
			Assert.Contains("caption=\" すごいwwww http://example.com/a 見てください、", talks[0]);
			config.UsePreFilter = true;
			// With the prefilter on, the run of repeated letters is expected to be replaced by a
			// spoken word.
			Assert.Contains("すごいわらい", Scenario(config).Message("すごいwwww 見て。"));
			Assert.Contains("text=\"Look at URL now.\"", Scenario(config).Message("Look at https://example.com/b now. Then more."));
		}

		[Fact]
		public void TalkFilterReadsRetweetsNamesAndTagsOrDropsThemWhenMinimum()
		{
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\TVitcher", false);
			Config config = new Config();
			// By default, retweet marks, user names and hashtags are read out with spoken labels
			// in the language of the text.
			string full = Scenario(config).Message("RT @alice: tea time #weekend");
			Assert.Contains("text=\"Retweet,User,alice, tea time weekend\"", full);
			Assert.Contains("text=\"リツイート、ユーザーalice、 お茶 タグ週末、\"", Scenario(config).Message("RT @alice: お茶 #週末"));
			// TalkMinimum drops those parts and leaves only the message words.
			config.TalkMinimum = true;
			Assert.Contains("text=\" tea time \"", Scenario(config).Message("RT @alice: tea time #weekend"));
		}

		[Fact]
		public void UpdateOnlyForANewerMajorOrMinorVersion()
		{
			string current = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), "tvi_version.xml");
			Config config = new Config();
			try
			{
				// Each pair is the installed version written to tvi_version.xml and whether an
				// update is expected; only 0.9.9 is expected to need one.
				foreach (var c in new[] { Tuple.Create("1.0.0", false), Tuple.Create("2.0.0", false), Tuple.Create("1.0.5", false), Tuple.Create("0.9.9", true) })
				{
					File.Delete(current); // Config.CurrentVersion leaves the old file open
					File.WriteAllText(current, "<current>" + c.Item1 + "</current>");
					Assert.Equal(c.Item2, new AutoUpdater(config).CheckUpdate());
				}
				// The file still holds 0.9.9, so the English updater also finds an update and is
				// expected to offer a separate English package.
				config.LanguageMode = LanguageModes.English;
				AutoUpdater english = new AutoUpdater(config);
				Assert.True(english.CheckUpdate());
				Assert.Equal("http://updates.example/download/TVitcher_en.msi", english.DownloadUrl.ToString());
			}
			finally
			{
				File.Delete(current);
				config.LanguageMode = LanguageModes.Japanese;
			}
		}

		[Fact]
		public void TwitterClientStopsAtTheHourlyLimitUntilAnHourPasses()
		{
			TwitterClient client = new TwitterClient("YOUR_CONSUMER_KEY", "YOUR_CONSUMER_SECRET");
			var counter = typeof(TwitterClient).GetField("apiAccessCounter", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			var since = typeof(TwitterClient).GetField("apiAccessSince", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
			// Setting the private counter to 199 leaves one call below the limit: that call
			// returns tweets, and the next one returns an empty result.
			counter.SetValue(client, 199);
			Assert.NotEmpty(client.userTimeline("TVitcher", null));
			Assert.Empty(client.userTimeline("TVitcher", null));
			// Moving the window start two hours back lets the next call through and restarts the
			// count at 1.
			since.SetValue(client, DateTime.Now.AddHours(-2));
			Assert.NotEmpty(client.userTimeline("TVitcher", null));
			Assert.Equal(1, client.ApiAccessCounter);
		}
	}
}
