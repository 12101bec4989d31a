// Stand-in for the outside installers that InstallSapi4 runs from dir\setup: spchapi.exe (SAPI 4)
// and the TTS voice installers msttsm22l, msttsf22l, msttss22L and msttsvBF. The build compiles
// this one file under each name, and the name it runs under says which installer it is. Each does
// an installer's work: it records its InstallDir under HKLM (kept if already set, else the
// Speech folder beside setup), puts its file there, appends what ran with its arguments to
// setup\installers.log and exits 0; it exits 1 when it cannot.
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

[assembly: AssemblyFileVersion("4.0.4.2512")]

class Installer
{
	static int Main(string[] args)
	{
		string self = Assembly.GetExecutingAssembly().Location;
		string name = Path.GetFileNameWithoutExtension(self);
		string setupDir = Path.GetDirectoryName(self);
		bool sapi = name == "spchapi";
		string voice = name == "msttsm22l" ? "male" : name == "msttsf22l" ? "female" : name == "msttss22L" ? "sam" : name == "msttsvBF" ? "brutus" : null;
		try
		{
			if (!sapi && voice == null) throw new Exception("unknown installer " + name);
			RegistryKey key = Registry.LocalMachine.CreateSubKey(sapi ? @"SOFTWARE\Microsoft\SpeechAPI" : @"SOFTWARE\Microsoft\MSTTS");
			string installDir = (key.GetValue("InstallDir") ?? Path.Combine(Path.GetDirectoryName(setupDir), "Speech")).ToString();
			Directory.CreateDirectory(installDir);
			if (sapi)
				File.Copy(self, Path.Combine(installDir, "speech.dll"), true);
			else
				File.WriteAllText(Path.Combine(installDir, voice + ".vce"), "voice " + voice);
			key.SetValue("InstallDir", installDir);
			File.AppendAllText(Path.Combine(setupDir, "installers.log"), name + " " + string.Join(" ", args) + Environment.NewLine);
			return 0;
		}
		catch (Exception e)
		{
			Console.Error.WriteLine(name + ": " + e.Message);
			return 1;
		}
	}
}
