/*
 * Runs bundled setup programs for a speech engine and four voices as an installer custom action,
 * skipping whatever is already present. Install reads its parameters, then runs installSapi before
 * installTTS. Each returns false when a launched setup exits nonzero, and Install rethrows that,
 * or any exception, as an InstallException. installSapi compares the file version of speech.dll,
 * located through the registry, with SAPI_VERSION. installTTS launches a voice's setup only when
 * its .vce file is absent from the registered TTS folder.
 */
using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Diagnostics;
using System.ComponentModel;

using Microsoft.Win32;
using System.IO;
using System.Security;

namespace InstallSapi4Action
{
    [RunInstaller(true)]
    public class InstallSapi4 : System.Configuration.Install.Installer
    {
        const String FILENAME_SAPI4_INSTALLER = "spchapi.exe";
        /// <summary>
        /// Loop bound for installTTS, which uses index i to pick the same position in
        /// TTS_INSTALLERS and TTS_FILENAMES. Both enums must therefore keep matching order and at
        /// least this many members; e.g. i = 2 pairs msttss22L.exe with sam.vce.
        /// </summary>
        const int TTS_COUNT = 4;
        enum TTS_INSTALLERS
        {
            msttsm22l,
            msttsf22l,
            msttss22L,
            msttsvBF
        }
        enum TTS_FILENAMES
        {
            male,
            female,
            sam,
            brutus
        }
        const string FILENAME_SAPI4_DLL = "speech.dll";

        const string REGKEY_SAPI4 = @"SOFTWARE\Microsoft\SpeechAPI";
        const string REGVALUE_SAPI4_INSTALLDIR = "InstallDir";
        const string REGKEY_SAPI4_TTS = @"SOFTWARE\Microsoft\MSTTS";
        const string REGVALUE_SAPI4_TTS_INSTALLDIR = "InstallDir";

        const String SAPI_VERSION = "4.0.4.2512";
        private String srcDir;
        private String targetDir;

        public override void Install(System.Collections.IDictionary stateSaver)
        {
            base.Install(stateSaver);

            // Context.Parameters returns null for a parameter that was not passed; a null
            // targetDir concatenates as empty, giving paths like \setup\spchapi.exe.
            srcDir = Context.Parameters["srcDir"];
            debug("srcDir: " + srcDir);
            targetDir = Context.Parameters["dir"];
            debug("targetDir: " + targetDir);

            try
            {
                if (!installSapi())
                {
                    throw new System.Exception("Sapi4 install failed");
                }

                if (!installTTS())
                {
                    throw new System.Exception("TTS install failed");
                }
            }
            catch (System.Exception ex)
            {
                // ex.ToString() puts the exception type, message and stack trace into the install
                // failure text, including for the two false-result exceptions thrown above.
                throw new InstallException(ex.ToString());
            }
        }

        private bool installSapi()
        {
            Version targetVer = new Version(SAPI_VERSION);
            FileVersionInfo sapiVer = getInstallSapi4Version();
            bool install = false;
            if (sapiVer == null)
            {
                // not install
                install = true;
                debug("sapi4 not installed");
            }
            else
            {
                debug("sapi4 installed");
                // Version compares field by field: an installed 4.0.4.2000 is below 4.0.4.2512, so
                // setup runs, while an equal or higher version skips it. A FileVersion that
                // Version cannot parse throws, and Install reports that as an InstallException.
                Version installVer = new Version(sapiVer.FileVersion);
                if (targetVer > installVer)
                {
                    install = true;
                    debug("sapi4 version is old");
                }
            }

            if (install)
            {
                String command = targetDir + "\\setup\\" + FILENAME_SAPI4_INSTALLER;
                debug(command);
                Process p = Process.Start(command);
                p.WaitForExit();
                return p.ExitCode == 0;
            }
            else
            {
                return true;
            }
        }

        private bool installTTS()
        {
            string installdir = getTTSInstallDir();
            debug(installdir);
            FileInfo finfo;
            bool silent = false;
            for (int i = 0; i < TTS_COUNT; i++)
            {
                String command = targetDir + "\\setup\\" + ((TTS_INSTALLERS)i).ToString() + ".exe";
                debug(command);
                String ttsFile = installdir + "\\" + ((TTS_FILENAMES)i).ToString() + ".vce";
                debug(ttsFile);
                bool install = false;
                // With no registered TTS folder there is nothing to check, so every voice's setup
                // runs.
                if(String.IsNullOrEmpty(installdir))
                {
                    debug("installDir not exists");
                    install = true;
                }
                else
                {
                    finfo = new FileInfo(ttsFile);
                    install = !finfo.Exists;
                    if (finfo.Exists)
                    {
                        debug("exists " + ttsFile);
                    }
                    else
                    {
                        debug("not exists " + ttsFile);
                    }
                }

                if (install)
                {
                    debug("install");
                    // The first setup launched gets no arguments and every later one gets /Q.
                    // silent turns true only after a successful run, so skipped voices leave it
                    // unchanged. A nonzero exit returns false before the remaining voices are
                    // tried.
                    Process p = Process.Start(command, silent ? "/Q" : "");
                    p.WaitForExit();
                    if (p.ExitCode != 0)
                    {
                        return false;
                    }
                    silent = true;
                }
                else
                {
                    debug("not install");
                }
            }
            return true;
        }

        private string getTTSInstallDir()
        {
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_SAPI4_TTS))
                {
                    // OpenSubKey returns null for an absent key and GetValue returns null for an
                    // absent value; either makes this chain throw, and the catch turns that into
                    // null.
                    return key.GetValue(REGVALUE_SAPI4_TTS_INSTALLDIR).ToString();
                }
            }
            catch
            {
                // notinstall
                return null;
            }
        }

        private FileVersionInfo getInstallSapi4Version()
        {
            FileVersionInfo ret = null;
            try
            {
                string installDir;
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(REGKEY_SAPI4))
                {
                    installDir = key.GetValue(REGVALUE_SAPI4_INSTALLDIR).ToString();
                }
                debug(installDir);

                // speech.dll version
                string speechDllFile = installDir + "\\" + FILENAME_SAPI4_DLL;
                debug(speechDllFile);
                ret = FileVersionInfo.GetVersionInfo(speechDllFile);
                debug(ret.FileVersion);
            }
            catch (Exception ex)
            {
                // not install
                debug(ex.ToString());
            }
            return ret;
        }
        /// <summary>
        /// Empty body: every debug message in this class is discarded.
        /// </summary>
        private void debug(string message)
        {
        }
    }
}
