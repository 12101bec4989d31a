/*
 * Exercises the main window and its core end to end on the test thread. It clicks menu items and
 * buttons and answers dialogs as a user would, then checks the core's state, the saved settings
 * and what the engine log shows was played. Because no Application.Run loop is running, Pump
 * drives the message queue while waiting. OnDialog answers modal dialogs from a timer that keeps
 * firing inside their own message loops. Every test starts from an empty TVitcher registry key,
 * and Start records where the engine log ends so that Played and Heard see only this test's
 * output.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using TVitcher;
using Xunit;

namespace Tests
{
	/// <summary>FormMain and TVitcherCore as Program joins them, against the Twitter stand-in and the stand-in engine.</summary>
	public class TVitcherTests : IDisposable
	{
		/// <summary>
		/// The window of the running test; Close and Dispose act on it.
		/// </summary>
		FormMain main;
		/// <summary>
		/// Length of the engine log when the window opened; Played starts reading at this offset.
		/// </summary>
		long logStart;

		public TVitcherTests()
		{
			// Removes saved settings, so each window starts signed out and with default settings.
			Registry.CurrentUser.DeleteSubKeyTree(@"Software\TVitcher", false);
		}

		public void Dispose()
		{
			Close();
			// OpenForms is copied first because disposing a form removes it from that collection
			// during the loop.
			foreach (Form f in Application.OpenForms.Cast<Form>().ToArray()) f.Dispose();
		}

		/// <summary>Closes the main window as the program does; its core's timer stops first, as the program's ends with the message loop.</summary>
		void Close()
		{
			// Returns early when no window was started or it is already disposed, so a test may
			// call Close before Dispose does.
			if (main == null || main.IsDisposed) return;
			Get<System.Windows.Forms.Timer>(main.Core, "timer").Stop();
			main.Close();
		}

		internal static bool Pump(Func<bool> done, int ms = 10000)
		{
			// Each pass handles pending window messages and sleeps 5 ms, so timers and invoked
			// callbacks run. The condition is checked once more after the deadline, so a late
			// success still counts.
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
			return done();
		}

		/// <summary>When a form that matches opens (a modal one blocks the caller), act answers it.</summary>
		internal static void OnDialog(Func<Form, bool> match, Action<Form> act)
		{
			// A Windows Forms timer ticks through whatever message loop is running, including the
			// one a modal dialog starts, so it reaches dialogs that block the caller.
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
			timer.Tick += (s, e) =>
			{
				// Only visible forms match, so forms that exist but are hidden are ignored.
				Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
				if (form == null) return;
				// The timer is disposed before act runs, so act runs only once even if it opens or
				// closes modal forms itself.
				timer.Dispose();
				act(form);
			};
			timer.Start();
		}

		/// <summary>
		/// Setting DialogResult on a modal form closes it and makes ShowDialog return that value.
		/// </summary>
		internal static void Answer(Form form, DialogResult result) { form.DialogResult = result; }
		/// <summary>
		/// Matched by runtime type name, so any message box counts, whatever its text.
		/// </summary>
		internal static bool IsMessageBox(Form form) { return form.GetType().Name == "MessageBoxForm"; }
		internal static T Get<T>(object o, string name)
		{
			// Reads a field by name, public or not; an unknown name makes GetField return null,
			// and the call then throws.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
		}
		internal static void Click(object form, string item) { Get<ToolStripItem>(form, item).PerformClick(); }

		/// <summary>InputBox is a plain form titled by its title: types the text and presses OK.</summary>
		static void Type(string title, string text)
		{
			OnDialog(f => f.Text == title, f =>
			{
				// Single requires exactly one text box on the input form; the OK button is found
				// by its caption.
				f.Controls.OfType<TextBox>().Single().Text = text;
				f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
			});
		}

		internal static void SaveToken()
		{
			// Signs in through TwitterTests and stores the token pair, so the next window starts
			// signed in.
			Renlarel.TwitterLibrary.Client client = TwitterTests.SignedIn();
			Config config = new Config();
			config.Token = client.Oauth.Token;
			config.TokenSecret = client.Oauth.TokenSecret;
			config.save();
		}

		FormMain Start()
		{
			// When the log does not exist yet, reading starts at offset 0.
			logStart = File.Exists(EngineLog) ? new FileInfo(EngineLog).Length : 0;
			main = new FormMain();
			main.Show();
			// The core is created after the window shows; Start waits until the core exists and
			// the window is enabled before a test touches either.
			Assert.True(Pump(() => main.Core != null && main.Enabled));
			main.Core.T2VPlayer.Interval = 1;
			return main;
		}

		/// <summary>
		/// T2V_LOG_DIR, when set, names the log folder; otherwise the log is read from the temp
		/// folder.
		/// </summary>
		static string EngineLog { get { return Path.Combine(Environment.GetEnvironmentVariable("T2V_LOG_DIR") ?? Path.GetTempPath(), "T2vCoreEngine.log"); } }

		string Played()
		{
			using (FileStream s = File.OpenRead(EngineLog))
			{
				// Seeking to logStart skips what earlier tests wrote to the same file.
				s.Position = logStart;
				return new StreamReader(s).ReadToEnd();
			}
		}

		bool Heard(string text) { return Pump(() => Played().Contains(text)); }

		[Fact]
		public void StartShowsSplashPlayerStageAndTVitcherTimeline()
		{
			Program.ShowSplash();
			Assert.True(Application.OpenForms.OfType<FormSplash>().Single().Visible);
			// The window is put into Program's private mainForm field, as the program's start
			// does, before the idle event that is expected to close the splash.
			typeof(Program).GetField("mainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, Start());
			Application.RaiseIdle(EventArgs.Empty); // as the message loop of Application.Run does
			Assert.False(Application.OpenForms.OfType<FormSplash>().Any());
			Assert.True(main.panelView.Visible);
			Assert.IsType<ScenarioFILBase>(main.Core.ScenarioCreator);
			// Without a saved token, the core opens the TVitcher user timeline, hides the Home
			// item and disables posting.
			Assert.Equal(TimelineModes.User, main.Core.CurrentMode);
			Assert.Equal("TVitcher", main.Core.TargetUserName);
			Assert.False(Get<ToolStripItem>(main, "miHome").Available);
			Assert.False(main.btnPostBox.Enabled);
		}

		[Fact]
		public void TimelineIsSpokenSentToHistoryThenNoTweetMessage()
		{
			Start();
			// Three tweets reach the history list; after they have been played, the no_tweet
			// message is expected.
			Assert.True(Pump(() => main.FormHistory.lvTweets.Items.Count == 3));
			Assert.Equal("TVitcher", main.FormHistory.lvTweets.Items[0].Text);
			Assert.True(Heard("message: " + texts.no_tweet));
			string played = Played();
			Assert.True(played.IndexOf("TVitcherへようこそ。") < played.IndexOf("ステージの切り替えはボタンひとつです。"));
			Assert.Contains("usericon: http://127.0.0.1", played);
		}

		[Fact]
		public void SignInWithPinThenSignOutFromSettings()
		{
			Start();
			OnDialog(f => f is FormConfig, f =>
			{
				FormConfig dialog = (FormConfig)f;
				Assert.Equal(texts.not_login, dialog.lblUser.Text);
				dialog.btnAuthorize.PerformClick();
				dialog.tbPin.Text = TwitterTests.Pin(dialog.tbAuthorizeUrl.Text);
				// Login shows a message box that blocks inside PerformClick, so its answer is set
				// up before the click.
				OnDialog(IsMessageBox, m => Answer(m, DialogResult.OK));
				dialog.btnLogin.PerformClick();
				Assert.Equal("@hanako", dialog.lblUser.Text);
				// The dialog is cancelled, yet the new token is expected to be saved already and
				// posting enabled.
				Answer(dialog, DialogResult.Cancel);
			});
			Click(main, "optionToolStripMenuItem");
			Assert.True(main.btnPostBox.Enabled);
			Assert.Equal(main.Core.TwitterClient.ClientToken, new Config().Token);

			Close();
			// A restart with the saved token opens the Home timeline instead of the user timeline.
			Start();
			Assert.Equal(TimelineModes.Home, main.Core.CurrentMode);
			OnDialog(f => f is FormConfig, f =>
			{
				((FormConfig)f).btnLogout.PerformClick();
				Answer(f, DialogResult.Cancel);
			});
			Click(main, "optionToolStripMenuItem");
			Assert.False(main.btnPostBox.Enabled);
			// Logging out is expected to store an empty token and disable posting again.
			Assert.Equal("", new Config().Token);
		}

		[Fact]
		public void HomeTimelineWhenSignedIn()
		{
			SaveToken();
			Start();
			// Switching to a user timeline first makes choosing Home a real change of mode.
			Click(main, "miUserHome");
			// Type sets up the answer before the click because the name prompt is modal.
			Type(texts.mode_user, "alice");
			Click(main, "inputUserNameToolStripMenuItem");
			Click(main, "miHome");
			Assert.Equal(TimelineModes.Home, main.Core.CurrentMode);
			Assert.True(Heard("はじめてのつぶやきです。"));
		}

		[Fact]
		public void UserTimelineByNameJoinsHistoryMenu()
		{
			Start();
			ToolStripMenuItem menu = Get<ToolStripMenuItem>(main, "miUserHome");
			Type(texts.mode_user, "alice");
			Click(main, "inputUserNameToolStripMenuItem");
			Assert.Equal("alice", main.Core.TargetUserName);
			Assert.Equal("alice", menu.DropDownItems[1].Text);
			Assert.True(Heard("Reading the news with a cup of tea"));
			// An empty name is ignored: the target stays the same and no menu item is added.
			Type(texts.mode_user, "");
			Click(main, "inputUserNameToolStripMenuItem");
			Assert.Equal("alice", main.Core.TargetUserName);
			Assert.Equal(2, menu.DropDownItems.Count);
		}

		[Fact]
		public void SearchByKeywordJoinsHistoryMenuAndBlankChangesNothing()
		{
			Start();
			ToolStripMenuItem menu = Get<ToolStripMenuItem>(main, "miSearch");
			// Surrounding spaces are trimmed from the keyword. An all-blank keyword changes
			// nothing, and searching the same word again adds no second menu item.
			Type(texts.twitter_search, " park ");
			Click(main, "inputSearchKeywordToolStripMenuItem");
			Assert.Equal(TimelineModes.Search, main.Core.CurrentMode);
			Assert.Equal("park", main.Core.SearchWord);
			Assert.True(Heard("The park is full of people today."));
			Type(texts.twitter_search, "   ");
			Click(main, "inputSearchKeywordToolStripMenuItem");
			Assert.Equal("park", main.Core.SearchWord);
			Type(texts.twitter_search, "park");
			Click(main, "inputSearchKeywordToolStripMenuItem");
			Assert.Equal(new[] { "park" }, menu.DropDownItems.Cast<ToolStripItem>().Skip(1).Select(i => i.Text).ToArray());
		}

		[Fact]
		public void TrendsMenuListsTrendsAndSearchesThePickedOne()
		{
			Start();
			ToolStripMenuItem trends = Get<ToolStripMenuItem>(main, "miTrends");
			// Opening the trends menu fills it with the current trends; picking one searches for
			// its text.
			trends.PerformClick();
			ToolStripItem weekend = trends.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == "#weekend");
			weekend.PerformClick();
			Assert.Equal(TimelineModes.Search, main.Core.CurrentMode);
			Assert.Equal("#weekend", main.Core.SearchWord);
			Assert.True(Heard("Tea and news again, the park later."));
		}

		[Fact]
		public void DirectMessagesWhenSignedIn()
		{
			SaveToken();
			Start();
			Click(main, "miDirectMessage");
			Assert.Equal(TimelineModes.DirectMessage, main.Core.CurrentMode);
			Assert.True(Heard("Lunch at the park tomorrow?"));
		}

		[Fact]
		public void ListTimelineChosenInListDialog()
		{
			SaveToken();
			Start();
			OnDialog(f => f is FormList, f =>
			{
				FormList dialog = (FormList)f;
				Assert.False(dialog.lblEmpty.Visible);
				// The dialog lists the signed-in user's lists; the one chosen by its label becomes
				// the list timeline target.
				dialog.lbLists.SelectedItem = "@hanako/family";
				dialog.btnOK.PerformClick();
			});
			Click(main, "miList");
			Assert.Equal(TimelineModes.List, main.Core.CurrentMode);
			Assert.Equal("@hanako/family", main.Core.TargetListId);
			Assert.True(Heard("今日は公園でお弁当を食べました。"));
		}

		[Fact]
		public void FriendTimelineChosenInFriendsDialog()
		{
			SaveToken();
			Start();
			OnDialog(f => f is FormFollow, f =>
			{
				FormFollow dialog = (FormFollow)f;
				// Five friends are expected in the dialog; the chosen name becomes the target
				// user.
				Assert.Equal(5, dialog.lbLists.Items.Count);
				dialog.lbLists.SelectedItem = "bob";
				dialog.btnOK.PerformClick();
			});
			Click(main, "miFriends");
			Assert.Equal("bob", main.Core.TargetUserName);
			Assert.True(Heard("The park is full of people today."));
		}

		[Fact]
		public void PlaybackButtonsAndMenu()
		{
			Start();
			Assert.True(Pump(() => main.FormHistory.lvTweets.Items.Count == 3));
			// Pause hides the Pause menu item; Play from the menu resumes.
			main.btnPause.PerformClick();
			Assert.True(main.Core.T2VPlayer.IsPausing());
			Assert.False(Get<ToolStripItem>(main, "miPause").Available);
			Click(main, "miPlay");
			Assert.False(main.Core.T2VPlayer.IsPausing());

			// Rewind announces itself and replays the three tweets, which go to the history a
			// second time, giving six items.
			main.btnRewind.PerformClick();
			Assert.True(Heard(texts.rewind_tweet));
			Assert.True(Pump(() => main.FormHistory.lvTweets.Items.Count == 6));
			Click(main, "nextToolStripMenuItem");
			Assert.True(Heard(texts.next_tweet));
			main.btnUndo.PerformClick();
			Assert.True(Heard("(reset position)"));
			main.Core.T2VPlayer.PlayFromScript("a()\nb()");
			main.Core.T2VPlayer.Pause();
			main.btnForward.PerformClick();
			Assert.Equal(1, main.Core.T2VPlayer.CurrentLineNumber());
		}

		[Fact]
		public void VolumeBarSetsEngineVolumeAndIsSaved()
		{
			Start();
			TrackBar bar = Get<TrackBar>(main, "tbVolume");
			// The volume bar starts hidden, and the volume button shows it.
			Assert.False(bar.Visible);
			main.btnVolume.PerformClick();
			Assert.True(bar.Visible);
			// Moving the bar to 0 mutes; 40 sets the engine level and is saved to the settings at
			// once.
			bar.Value = 0;
			Assert.True(Heard("mute=on"));
			bar.Value = 40;
			Assert.True(Heard("volume=40 min=0 max=100 mute=off"));
			Assert.Equal(40, new Config().Volume);
		}

		[Fact]
		public void PostBoxCountsWarnsAndPosts()
		{
			SaveToken();
			Start();
			main.btnPostBox.PerformClick();
			FormPost post = main.FormPost;
			Assert.True(post.Visible);
			// 141 characters is one over the 140 limit, so the counter shows the warning text and
			// posting is disabled.
			post.tbTweetText.Text = new string('a', 141);
			Assert.Equal(texts.too_long_tweet, post.lblLength.Text);
			Assert.False(post.btnPostTweet.Enabled);
			string text = "Posting from TVitcher " + Guid.NewGuid().ToString("N");
			post.tbTweetText.Text = text;
			// Under the limit, the counter shows the characters left: the 54-character text here
			// shows 86.
			Assert.Equal((140 - text.Length).ToString(), post.lblLength.Text);
			// Posting clears the box and announces the post; the random suffix identifies the
			// tweet in the poster's own timeline.
			post.btnPostTweet.PerformClick();
			Assert.Equal("", post.tbTweetText.Text);
			Assert.True(Heard(texts.message_post));
			Assert.Contains(main.Core.TwitterClient.userTimeline("hanako", null), s => s.Text == text);
		}

		[Fact]
		public void HistoryWindowTogglesHidesOnCloseAndKeepsItsPlace()
		{
			Start();
			main.btnHistory.PerformClick();
			Assert.True(main.FormHistory.Visible);
			main.FormHistory.SetBounds(30, 40, 420, 250);
			// Closing the history window only hides it, so the menu can show it again.
			main.FormHistory.Close();
			Assert.False(main.FormHistory.Visible);
			Assert.False(main.FormHistory.IsDisposed);
			Click(main, "showHistoryToolStripMenuItem");
			Assert.True(main.FormHistory.Visible);
			// Closing the main window saves the history window's visibility and bounds, and the
			// next start restores both.
			Close();
			Config saved = new Config();
			Assert.True(saved.HistoryFormVisible);
			Assert.Equal(new System.Drawing.Rectangle(30, 40, 420, 250), saved.HistoryFormPosition);
			Start();
			Assert.True(main.FormHistory.Visible);
			Assert.Equal(new System.Drawing.Rectangle(30, 40, 420, 250), main.FormHistory.Bounds);
		}

		[Fact]
		public void SettingsDialogIsSavedAndRestored()
		{
			Start();
			OnDialog(f => f is FormConfig, f =>
			{
				FormConfig dialog = (FormConfig)f;
				// Index 1 of the polling list is selected with default settings, whose interval is
				// 60.
				Assert.Equal(1, dialog.cbPollingInterval.SelectedIndex);
				dialog.SetLanguageMode(LanguageModes.English);
				dialog.cbAutoMinimize.SelectedIndex = 3;
				dialog.cbPollingInterval.SelectedIndex = 3;
				dialog.cbCountPerPage.SelectedIndex = 1;
				dialog.cbRefreshRate.SelectedIndex = 1;
				dialog.cbTalkMinimum.Checked = true;
				dialog.cbCheckUpdate.Checked = false;
				dialog.cbPreFilter.Checked = true;
				dialog.btnOK.PerformClick();
			});
			Click(main, "optionToolStripMenuItem");
			// The English language choice takes effect at once and renames the settings menu item.
			Assert.Equal("Settings...", Get<ToolStripItem>(main, "optionToolStripMenuItem").Text);
			// Page size 20 comes from the second count-per-page entry and reaches the client
			// without a restart.
			Assert.Equal(20, main.Core.TwitterClient.DefaultPageSize);
			Config saved = new Config();
			Assert.Equal(LanguageModes.English, saved.LanguageMode);
			// The saved values show what the chosen entries map to: polling index 3 gives 120, and
			// refresh-rate index 1 gives 30.
			Assert.Equal(new[] { 3, 120, 20, 30 }, new[] { saved.AutoMinimize, saved.PollingInterval, saved.CountPerPage, saved.FPS });
			Assert.True(saved.TalkMinimum && saved.UsePreFilter && !saved.CheckNewVersion);
		}

		[Fact]
		public void StageSelectionIsSavedAndApplied()
		{
			Start();
			OnDialog(f => f is FormSelectScenario, f =>
			{
				FormSelectScenario dialog = (FormSelectScenario)f;
				// The stage list is expected to hold the park stage and the various-places stage,
				// with the saved default selected.
				Assert.Equal(new[] { "六つの公園", texts.various_places_caption }, dialog.lvStages.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
				Assert.Equal("6park", dialog.getSelectedStage());
				dialog.lvStages.Items[1].Selected = true;
				dialog.btnOK.PerformClick();
			});
			main.btnSelectStage.PerformClick();
			Assert.IsType<ScenarioVariousPlaces>(main.Core.ScenarioCreator);
			Assert.Equal(FormSelectScenario.VariousPlaces, new Config().Stage);
			// The various-places stage is expected to open the studio set in the engine.
			Assert.True(Heard("set: openset(name=studio)"));
		}

		[Fact]
		public void UpdateCheckFromMenuAgainstTheVersionFile()
		{
			string current = Path.Combine(Path.GetDirectoryName(typeof(Config).Assembly.Location), "tvi_version.xml");
			Start();
			string message = null;
			// The message text is captured when it holds the no-update text, and "shown"
			// otherwise, so any message box makes message non-null.
			OnDialog(IsMessageBox, m => { message = m.Controls.Cast<Control>().Select(c => c.Text).FirstOrDefault(t => t.Contains(texts.update_not_found)) ?? "shown"; Answer(m, DialogResult.OK); });
			Click(main, "miCheckUpdate");
			Assert.NotNull(message);
			try
			{
				// With an older installed version written, the updater finds 1.0.0 and offers the
				// default-language package.
				File.Delete(current); // Config.CurrentVersion leaves the old file open
				File.WriteAllText(current, "<current>0.9.0</current>");
				AutoUpdater updater = new AutoUpdater(main.Core.Config);
				Assert.True(updater.CheckUpdate());
				Assert.Equal(new Version(1, 0, 0), updater.NewestVersion);
				Assert.Equal("http://updates.example/download/TVitcher.msi", updater.DownloadUrl.ToString());
				bool offered = false;
				OnDialog(IsMessageBox, m => { offered = true; Answer(m, DialogResult.Cancel); });
				// The offer is cancelled, and playback is then expected not to be left paused.
				main.CheckUpdate(); // as Program runs it at start
				Assert.True(offered);
				Assert.False(main.Core.T2VPlayer.IsPausing());
			}
			finally
			{
				File.Delete(current);
			}
		}

		[Fact]
		public void AboutShowsNameAndVersion()
		{
			Start();
			OnDialog(f => f is FormAbout, f =>
			{
				// The version label is the program name followed by Config.CurrentVersion.
				Assert.Equal("TVitcher " + Config.CurrentVersion(), ((FormAbout)f).lblVersion.Text);
				Answer(f, DialogResult.OK);
			});
			Click(main, "miAbout");
		}

		[Fact]
		public void WindowDragMinimizeHidesCompanionsAndCloseSavesAndDisposesPlayer()
		{
			Start();
			// The protected mouse handlers are called through reflection to drag the window 25
			// pixels right: down at x 100, then move to 125.
			MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
			MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
			int left = main.Left, postLeft = main.FormPost.Left;
			down.Invoke(main, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 100, 10, 0) });
			move.Invoke(main, new object[] { new MouseEventArgs(MouseButtons.None, 0, 125, 10, 0) });
			// The main window moves by 25, the post window moves with it, and the new position
			// goes into the settings.
			Assert.Equal(left + 25, main.Left);
			Assert.Equal(postLeft + 25, main.FormPost.Left);
			Assert.Equal(main.Left, main.Core.Config.MainFormPosition.X);
			main.btnHistory.PerformClick();
			main.buttonMinimize.PerformClick();
			Assert.False(main.FormHistory.Visible);
			T2VCore.Player player = main.Core.T2VPlayer;
			Get<System.Windows.Forms.Timer>(main.Core, "timer").Stop();
			main.btnClose.PerformClick();
			Assert.Equal(main.Left, new Config().MainFormPosition.X);
			// The player's pT2V pointer is expected to be null once the window has closed.
			unsafe { Assert.True(Pointer.Unbox(typeof(T2VCore.Player).GetField("pT2V", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(player)) == null); }
		}
	}
}
