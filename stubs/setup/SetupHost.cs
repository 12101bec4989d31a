// Stand-in for the setup program that hosts the InstallSapi4 custom action (Mono's installutil
// does not set Installer.Context). It does the setup program's part and no more: it creates the
// installer with an InstallContext holding srcDir and dir from its command line, and calls Install.
// Usage: mono SetupHost.exe srcDir=FOLDER dir=INSTALL_FOLDER
using System;
using System.Collections;
using System.Configuration.Install;

class SetupHost
{
	static int Main(string[] args)
	{
		InstallSapi4Action.InstallSapi4 action = new InstallSapi4Action.InstallSapi4();
		action.Context = new InstallContext(null, args);
		try
		{
			action.Install(new Hashtable());
			Console.WriteLine("Install succeeded.");
			return 0;
		}
		catch (InstallException e)
		{
			Console.WriteLine("Install failed: " + e.Message);
			return 1;
		}
	}
}
