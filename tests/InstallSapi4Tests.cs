/*
 * Runs the InstallSapi4 custom action against copies of the built installer programs in a fresh
 * temporary folder. It checks which of those programs ran by reading the log they append to. Each
 * test starts with the SpeechAPI and MSTTS keys removed, so nothing counts as installed, and the
 * machine's values are put back afterwards.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using InstallSapi4Action;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
	/// <summary>InstallSapi4.Install as the setup host stand-in calls it, on the stand-in installers of stubs/setup/out/setup.</summary>
	public class InstallSapi4Tests : IDisposable
	{
		static readonly string[] Keys = { @"SOFTWARE\Microsoft\SpeechAPI", @"SOFTWARE\Microsoft\MSTTS" };
		readonly object[] saved;
		/// <summary>
		/// A new folder for each test instance, so runs never share installed files or logs.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "tvitcher-setup-" + Guid.NewGuid().ToString("N"));

		public InstallSapi4Tests()
		{
			// the machine's registry is kept as found: saved here, cleared for the test, restored in Dispose
			saved = Keys.Select(k => Registry.LocalMachine.OpenSubKey(k)?.GetValue("InstallDir")).ToArray();
			foreach (string k in Keys) Registry.LocalMachine.DeleteSubKeyTree(k, false);
			string setup = Path.Combine(Repo.Root, "stubs", "setup", "out", "setup");
			Directory.CreateDirectory(Path.Combine(dir, "setup"));
			foreach (string file in Directory.GetFiles(setup, "*.exe"))
				File.Copy(file, Path.Combine(dir, "setup", Path.GetFileName(file)));
		}

		public void Dispose()
		{
			for (int i = 0; i < Keys.Length; i++)
			{
				Registry.LocalMachine.DeleteSubKeyTree(Keys[i], false);
				// Only InstallDir is restored; a key that had no such value stays deleted.
				if (saved[i] != null) SetInstallDir(Keys[i], saved[i]);
			}
		}

		static void SetInstallDir(string key, object value)
		{
			RegistryKey k = Registry.LocalMachine.CreateSubKey(key);
			k.SetValue("InstallDir", value);
			k.Flush(); // the installers, other processes, read it from disk
		}

		string[] Install()
		{
			string log = Path.Combine(dir, "setup", "installers.log");
			// Deleting the log first limits the result to what this call wrote; an empty array
			// means no installer ran.
			File.Delete(log);
			InstallSapi4 action = new InstallSapi4();
			action.Context = new InstallContext(null, new[] { "srcDir=" + Path.Combine(dir, "setup"), "dir=" + dir });
			action.Install(new Hashtable());
			return File.Exists(log) ? File.ReadAllLines(log) : new string[0];
		}

		[Fact]
		public void InstallsWhatIsMissingThenSkipsWhatIsPresent()
		{
			// Each line is the program name, a space, then its joined arguments, hence the
			// trailing space where no arguments were passed.
			Assert.Equal(new[] { "spchapi ", "msttsm22l ", "msttsf22l /Q", "msttss22L /Q", "msttsvBF /Q" }, Install());
			Assert.Empty(Install());
		}

		[Fact]
		public void OlderSpeechDllInstallsSapiAgain()
		{
			Install();
			string speech = Path.Combine(dir, "Speech", "speech.dll");
			File.Copy(typeof(InstallSapi4Tests).Assembly.Location, speech, true); // file version 1.0.0
			Assert.Equal(new[] { "spchapi " }, Install());
		}

		[Fact]
		public void FailingVoiceInstallerFailsTheInstall()
		{
			string voices = Path.Combine(dir, "Voices");
			Directory.CreateDirectory(Path.Combine(voices, "female.vce")); // the voice installer cannot write its file
			SetInstallDir(Keys[1], voices);
			// The voice program exits 1 when it cannot write its file, and the action is expected
			// to surface that as an InstallException.
			Assert.Throws<InstallException>(() => Install());
		}
	}

	static class Repo
	{
		public static string Root
		{
			get
			{
				// Walks up from the test assembly's folder to the first ancestor that holds a
				// stubs folder.
				string d = Path.GetDirectoryName(typeof(Repo).Assembly.Location);
				while (!Directory.Exists(Path.Combine(d, "stubs"))) d = Path.GetDirectoryName(d);
				return d;
			}
		}
	}
}
