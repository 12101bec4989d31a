/*
 * Drives T2VCore.Player through its public calls and reads back the effects: line position, play
 * state, the engine log file, the output file and the filter list. Timing tests set a small
 * Interval and poll with WaitFor, so a slow machine only lengthens a wait.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using T2VCore;
using Xunit;

namespace Tests
{
	/// <summary>T2VCore.Player on the stand-in engine (stubs/t2v).</summary>
	public class T2VTests
	{
		static void WaitFor(Func<bool> done)
		{
			// Polls every 10 ms for up to 200 tries, about two seconds, and then returns quietly;
			// the caller's assert reports a timeout.
			for (int i = 0; i < 200 && !done(); i++) Thread.Sleep(10);
		}

		[Fact]
		public void CreateOnControlOrOwnWindowDrawAndDispose()
		{
			using (Form form = new Form())
			{
				Panel panel = new Panel { Width = 320, Height = 240 };
				form.Controls.Add(panel);
				Player onControl = new Player(panel) { Interval = 5 };
				onControl.PlayFromScript("a()\nb()");
				WaitFor(onControl.DidPlayEnd);
				Assert.True(onControl.DidPlayEnd());
				onControl.Dispose();
			}
			Player own = new Player(320, 240, false);
			Assert.True(own.ScriptExists());
			// a player that is never disposed does not keep the process alive
			Thread draw = (Thread)typeof(Player).GetField("drawThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(own);
			Assert.True(draw.IsBackground);
			own.Dispose();
		}

		[Fact]
		public void ScriptPlaysPausesStepsAndMutes()
		{
			Player player = new Player(320, 240, false) { Interval = 5 };
			// A pause made before any script exists is expected not to carry over: starting a
			// script leaves the player playing and not paused.
			player.Pause();
			player.PlayFromScript("one()\ntwo()\nthree()\nfour()");
			Assert.True(player.IsPlaying());
			Assert.False(player.IsPausing());
			player.Pause();
			// While paused, the current line must stay the same across 50 ms, and Forward moves it
			// by exactly one.
			int held = player.CurrentLineNumber();
			Thread.Sleep(50);
			Assert.Equal(held, player.CurrentLineNumber());
			Assert.True(player.Forward());
			Assert.Equal(held + 1, player.CurrentLineNumber());
			player.Play();
			WaitFor(player.DidPlayEnd);
			Assert.True(player.DidPlayEnd());
			// Four script lines leave the position at 4 once playback ends.
			Assert.Equal(4, player.CurrentLineNumber());
			Assert.False(player.IsPlaying());

			string file = Path.GetTempFileName();
			File.WriteAllText(file, "x()\ny()\n");
			player.Pause();
			Assert.True(player.PlayFromFile(file));
			Assert.Equal(0, player.CurrentLineNumber());
			Assert.False(player.PlayFromFile(file + ".missing"));
			player.Stop();
			Assert.True(player.DidPlayEnd());

			// Volume 0 is expected to be logged as mute on with the level left at 50; a nonzero
			// value sets the level and unmutes.
			player.SetVolume(0);
			Assert.EndsWith("volume=50 min=0 max=100 mute=on", File.ReadAllText(player.LogFile).TrimEnd());
			player.SetVolume(70);
			Assert.EndsWith("volume=70 min=0 max=100 mute=off", File.ReadAllText(player.LogFile).TrimEnd());
			player.Dispose();
		}

		[Fact]
		public void FilLoadNameExistsRemoveAndFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), "fil" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			File.WriteAllText(Path.Combine(dir, "park.fil"), "park");
			File.WriteAllText(Path.Combine(dir, "room.fil"), "room");
			Player player = new Player(320, 240, false);
			// Load returns the index of the filter it added, 0 for the first; loading a missing
			// file, or calling FilToTVML without a filter name, throws.
			Assert.Equal(0, player.FIL.Load(dir + "\\park.fil"));
			Assert.Throws<Exception>(() => player.FIL.Load(Path.Combine(dir, "none.fil")));
			Assert.True(player.FIL.Exists("park"));
			Assert.Equal("park", player.FIL.Item(0));
			Assert.Equal("A: (pretalk)", player.FIL.FilToTVML("park", "A: (pretalk)"));
			Assert.Throws<Exception>(() => player.FIL.FilToTVML("A: (pretalk)"));
			Assert.True(player.FIL.Remove("park"));
			Assert.False(player.FIL.Exists("park"));
			// After Remove has emptied the list, loading the folder picks up both .fil files.
			Assert.Equal(2, player.FIL.LoadFromDir(dir));
			Assert.Equal(2, player.FIL.Count);
			Assert.True(player.FIL.RemoveAll());
			Assert.Equal(0, player.FIL.Count);
			// Item past the end throws once RemoveAll has emptied the list.
			Assert.Throws<Exception>(() => player.FIL.Item(0));
			player.Dispose();
		}

		[Fact]
		public void ScriptsAreRecordedToOutputFileAndEngineLog()
		{
			Player player = new Player(320, 240, false);
			string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "out.tvml");
			player.OutputFilename = output;
			string marker = "character: talk(name=A, text=\"" + Guid.NewGuid().ToString("N") + " こんにちは\")";
			// The first script's own trailing newline is expected to appear only once in the
			// output file, with each script ending in one platform newline.
			player.PlayFromScript(marker + "\n");
			player.PlayFromScript("second()");
			Assert.Equal(marker + Environment.NewLine + "second()" + Environment.NewLine, File.ReadAllText(output));
			Assert.Equal(Path.GetDirectoryName(player.LogFile), player.LogDir);
			Assert.Contains(marker, File.ReadAllText(player.LogFile));
			player.Dispose();
		}
	}
}
