/*
 * Keeps one set of user settings in memory, filled from the current user's registry key and
 * written back there, and fills lists of text-rewriting rules from XML files in the program's
 * folder. The constructor opens or creates the key and calls load at once, so a new instance
 * already holds stored values or defaults. load reads the registry values first, then always reads
 * the three XML files, each appending to its own list. save writes every registry value back under
 * the same names that load reads. Setting LanguageMode also switches the current thread's culture.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Microsoft.Win32;
using System.Diagnostics;
using System.Xml;
using System.IO;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Reflection;

namespace TVitcher
{
    public class Config
    {
        /// <summary>
        /// Prefers a "&lt;current&gt;x.y.z&lt;/current&gt;" tag in tvi_version.xml next to the
        /// assembly; for "&lt;current&gt;1.2.3&lt;/current&gt;" it returns Version 1.2.3. If that
        /// file is missing or has no such tag, it falls back to the product version of the assembly
        /// file.
        /// </summary>
        public static Version CurrentVersion()
        {
            FileInfo f = new FileInfo(Assembly.GetExecutingAssembly().Location);
            FileInfo vf = new FileInfo(f.Directory + @"\tvi_version.xml");
            if (vf.Exists)
            {
                string xml = File.ReadAllText(vf.FullName);
                Match m = Regex.Match(xml, "<current>([\\d\\.]+)</current>");
                if (m.Success)
                {
                    return new Version(m.Groups[1].Value);
                }
            }

            FileVersionInfo appInfo = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            return new Version(appInfo.ProductVersion);
        }

        /// <summary>
        /// Each member's ToString() name is the registry value name used by both save and load, so
        /// renaming a member stops earlier stored values from being found.
        /// </summary>
        private enum KeyNames
        {
            Token,
            TokenSecret,
            LanguageMode,
            SearchJapaneseOnly,
            FPS,
            MainFormLeft,
            MainFormTop,
            HistoryFormLeft,
            HistoryFormTop,
            HistoryFormWidth,
            HistoryFormHeight,
            HistoryFormVisible,
            AutoMinimize,
            DesignPattern,
            PollingInterval,
            CountPerPage,
            TalkMinimum,
            Staging,
            CheckNewVersion,
            Volume,
            UsePreFilter
        };
        public const string ConsumerKey = "YOUR_CONSUMER_KEY";
        public const string ConsumerSecret = "YOUR_CONSUMER_SECRET";
        public const string AppName = "TVitcher";

        /// <summary>
        /// Rules from replaceSetting.xml; loadReplacer only appends, so each call to load adds its
        /// entries again.
        /// </summary>
        public List<ReplacerItem> Replacer = new List<ReplacerItem>();

        public FILList FILs = new FILList();

        /// <summary>
        /// Rules from splitSetting.xml, appended by loadSplitter in file order.
        /// </summary>
        public List<SplitterItem> Splitter = new List<SplitterItem>();

        /// <summary>
        /// Rules from talkPreReplacer.xml, using the same item shape as Splitter.
        /// </summary>
        public List<SplitterItem> TalkPreReplacer = new List<SplitterItem>();

        public DesignPatterns DesignPattern;
        public int PollingInterval = 60;
        public int CountPerPage = 10;
        /// <summary>
        /// Stored under the registry name "Staging"; load restores this same default when the value
        /// is missing.
        /// </summary>
        public string Stage = "6park";
        public bool CheckNewVersion = true;
        public int Volume = 100;

        #region regist
        /// <summary>
        /// HKCU\Software\TVitcher, opened in the constructor and kept open for save and load.
        /// </summary>
        protected RegistryKey baseKey;
        #endregion

        private string token;
        private string tokenSecret;
        private LanguageModes languageMode;
        private int fps;
        public Point MainFormPosition;
        public Rectangle HistoryFormPosition;
        public bool HistoryFormVisible;
        public int AutoMinimize;

        public bool SearchJapaneseOnly;
        public bool TalkMinimum;
        public bool UsePreFilter;

        #region accessor
        public string Token
        {
            get { return this.token; }
            set
            {
                this.token = value;
            }
        }
        public string TokenSecret
        {
            get { return this.tokenSecret; }
            set
            {
                this.tokenSecret = value;
            }
        }
        /// <summary>
        /// Setting this also sets the current thread's CurrentCulture and CurrentUICulture, so a
        /// resource lookup whose Culture is null on that thread uses the language chosen here.
        /// </summary>
        public LanguageModes LanguageMode
        {
            get { return this.languageMode; }
            set
            {
                this.languageMode = value;
                // Any mode other than Japanese gives the English culture.
                string culture = "en-Us";
                if (languageMode == LanguageModes.Japanese)
                {
                    culture = "ja-Jp";
                }
                CultureInfo ci = new CultureInfo(culture);
                Thread.CurrentThread.CurrentCulture = ci;
                Thread.CurrentThread.CurrentUICulture = ci;
            }
        }
        /// <summary>
        /// Keeps the stored value in range: -3 becomes 5, 90 becomes 60, while 0 through 60 are
        /// kept as given.
        /// </summary>
        public int FPS
        {
            get { return this.fps; }
            set
            {
                this.fps = value;
                if (this.fps < 0)
                {
                    this.fps = 5;
                }
                if (this.fps > 60)
                {
                    this.fps = 60;
                }
            }
        }
        #endregion

        public Config()
        {
            // CreateSubKey opens the key if it exists and creates it otherwise, so a first run
            // gets an empty key and load falls back to defaults.
            this.baseKey = Registry.CurrentUser.CreateSubKey("Software").CreateSubKey(AppName);
            this.load();
        }

        #region Registry
        /// <summary>
        /// Enum and bool values are passed to SetValue as objects and are stored as text from
        /// ToString (such as "True"), while int values are stored as numbers; load reads both forms
        /// back as strings through getRegValue.
        /// </summary>
        public void save()
        {
            // 文字列
            this.baseKey.SetValue(KeyNames.Token.ToString(), (string.IsNullOrEmpty(this.Token) ? "" : this.Token));
            // SetValue rejects a null value, so an unset token is stored as an empty string.
            this.baseKey.SetValue(KeyNames.TokenSecret.ToString(), (string.IsNullOrEmpty(this.TokenSecret) ? "" : this.TokenSecret));
            // Enum型
            this.baseKey.SetValue(KeyNames.LanguageMode.ToString(), this.LanguageMode);
            // bool型
            this.baseKey.SetValue(KeyNames.SearchJapaneseOnly.ToString(), this.SearchJapaneseOnly);
            // 数値系
            this.baseKey.SetValue(KeyNames.FPS.ToString(), this.FPS);
            this.baseKey.SetValue(KeyNames.MainFormLeft.ToString(), this.MainFormPosition.X);
            this.baseKey.SetValue(KeyNames.MainFormTop.ToString(), this.MainFormPosition.Y);

            this.baseKey.SetValue(KeyNames.HistoryFormLeft.ToString(), this.HistoryFormPosition.Left);
            this.baseKey.SetValue(KeyNames.HistoryFormTop.ToString(), this.HistoryFormPosition.Top);
            this.baseKey.SetValue(KeyNames.HistoryFormWidth.ToString(), this.HistoryFormPosition.Width);
            this.baseKey.SetValue(KeyNames.HistoryFormHeight.ToString(), this.HistoryFormPosition.Height);
            this.baseKey.SetValue(KeyNames.HistoryFormVisible.ToString(), this.HistoryFormVisible);
            this.baseKey.SetValue(KeyNames.AutoMinimize.ToString(), this.AutoMinimize);
            this.baseKey.SetValue(KeyNames.DesignPattern.ToString(), this.DesignPattern);
            this.baseKey.SetValue(KeyNames.PollingInterval.ToString(), this.PollingInterval);
            this.baseKey.SetValue(KeyNames.CountPerPage.ToString(), this.CountPerPage);
            this.baseKey.SetValue(KeyNames.TalkMinimum.ToString(), this.TalkMinimum);
            this.baseKey.SetValue(KeyNames.Staging.ToString(), this.Stage);
            this.baseKey.SetValue(KeyNames.CheckNewVersion.ToString(), this.CheckNewVersion);
            this.baseKey.SetValue(KeyNames.Volume.ToString(), this.Volume);
            this.baseKey.SetValue(KeyNames.UsePreFilter.ToString(), this.UsePreFilter);
        }

        /// <summary>
        /// A parse failure, such as "abc" stored for FPS, ends the try block at that line, so
        /// properties read before it keep their new values and later ones keep their field
        /// defaults; the XML rule files are still read afterwards.
        /// </summary>
        public void load()
        {
            try
            {
                this.Token = getRegValue(KeyNames.Token.ToString());
                this.TokenSecret = getRegValue(KeyNames.TokenSecret.ToString());
                // Only the stored text "English" gives English; a missing or any other value gives
                // Japanese. The setter then updates the thread culture.
                this.LanguageMode = getRegValue(KeyNames.LanguageMode.ToString()) == "English" ? LanguageModes.English : LanguageModes.Japanese;
                string value = getRegValue(KeyNames.SearchJapaneseOnly.ToString());
                this.SearchJapaneseOnly = (!string.IsNullOrEmpty(value) && bool.Parse(value));
                value = getRegValue(KeyNames.FPS.ToString());
                // FPS goes through its setter, so a stored 100 comes back as 60.
                this.FPS = (string.IsNullOrEmpty(value) ? 15 : int.Parse(value));
                value = getRegValue(KeyNames.MainFormLeft.ToString());
                string tmp = getRegValue(KeyNames.MainFormTop.ToString());
                this.MainFormPosition = new Point((string.IsNullOrEmpty(value) ? 0 : int.Parse(value)), (string.IsNullOrEmpty(tmp) ? 0 : int.Parse(tmp)));
                value = getRegValue(KeyNames.HistoryFormLeft.ToString());
                tmp = getRegValue(KeyNames.HistoryFormTop.ToString());
                string width = getRegValue(KeyNames.HistoryFormWidth.ToString());
                string height = getRegValue(KeyNames.HistoryFormHeight.ToString());
                // A missing width or height gives a default 500 by 300 window at 0,0.
                this.HistoryFormPosition = new Rectangle((string.IsNullOrEmpty(value) ? 0 : int.Parse(value)), (string.IsNullOrEmpty(tmp) ? 0 : int.Parse(tmp)), (string.IsNullOrEmpty(width) ? 500 : int.Parse(width)), (string.IsNullOrEmpty(height) ? 300 : int.Parse(height)));
                value = getRegValue(KeyNames.HistoryFormVisible.ToString());
                this.HistoryFormVisible = (!string.IsNullOrEmpty(value) && bool.Parse(value));
                value = getRegValue(KeyNames.AutoMinimize.ToString());
                this.AutoMinimize = (string.IsNullOrEmpty(value) ? 0 : int.Parse(value));
                // Only the stored text "SimpleBig" gives SimpleBig; anything else, including a
                // missing value, gives SimpleSmall.
                this.DesignPattern = getRegValue(KeyNames.DesignPattern.ToString()) == "SimpleBig" ? DesignPatterns.SimpleBig : DesignPatterns.SimpleSmall;
                value = getRegValue(KeyNames.PollingInterval.ToString());
                this.PollingInterval = (string.IsNullOrEmpty(value) ? 60 : int.Parse(value));
                value = getRegValue(KeyNames.CountPerPage.ToString());
                this.CountPerPage = (string.IsNullOrEmpty(value) ? 10 : int.Parse(value));
                value = getRegValue(KeyNames.TalkMinimum.ToString());
                this.TalkMinimum = (!string.IsNullOrEmpty(value) && bool.Parse(value));
                value = getRegValue(KeyNames.Staging.ToString());
                // getRegValue turns a missing value into "", so this test is enough to restore the
                // default.
                this.Stage = (value != "" ? value : "6park");
                value = getRegValue(KeyNames.CheckNewVersion.ToString());
                // Unlike the other bool settings, a missing value here means true.
                this.CheckNewVersion = (string.IsNullOrEmpty(value) || bool.Parse(value));
                value = getRegValue(KeyNames.Volume.ToString());
                this.Volume = (string.IsNullOrEmpty(value) ? 100 : int.Parse(value));
                value = getRegValue(KeyNames.UsePreFilter.ToString());
                this.UsePreFilter = (string.IsNullOrEmpty(value) ? false : bool.Parse(value));
            }
            catch
            {
            }
            this.loadSplitter();
            this.loadReplacer();
            this.loadTalkPreReplacer();
        }
        /// <summary>
        /// Path is built from the directory of the first command-line argument; a missing file
        /// leaves Splitter unchanged.
        /// </summary>
        protected void loadSplitter()
        {
            FileInfo f = new FileInfo(Environment.GetCommandLineArgs()[0]);
            string xmlFilePath = f.Directory.FullName + @"\" + "splitSetting.xml";
            f = new FileInfo(xmlFilePath);
            if (!f.Exists)
            {
                return;
            }
            Stream s = f.OpenRead();
            XmlTextReader r = new XmlTextReader(s);
            // With no resolver, the reader does not fetch external DTDs or entities.
            r.XmlResolver = null;

            string tmpReplace = "";
            string tmpPattern = "";
            string tmpName = "";
            string tmpLang = "";

            // tmpName holds the name of the most recent start element, and end elements do not
            // change it, so each text node is matched to its nearest opening tag.
            try
            {
                while (r.Read())
                {
                    r.MoveToContent();

                    if (r.NodeType == XmlNodeType.Element)
                    {
                        tmpName = r.Name;
                    }
                    if (r.NodeType == XmlNodeType.Text)
                    {
                        // lang and pattern only store their text; an entry is completed only when its
                        // replace text is read, so both must come before replace inside an entry.
                        if (tmpName == "lang")
                        {
                            tmpLang = r.Value;
                            continue;
                        }

                        if (tmpName == "pattern")
                        {
                            tmpPattern = r.Value;
                            continue;
                        }
                        if (tmpName == "replace")
                        {
                            tmpReplace = r.Value;
                            // A replace with no pending pattern adds nothing, but the stored values
                            // are still reset for the next entry.
                            if (!string.IsNullOrEmpty(tmpPattern))
                            {
                                SplitterItem sp = new SplitterItem();
                                sp.pattern = tmpPattern;
                                sp.replace = tmpReplace;
                                sp.lang = tmpLang;
                                this.Splitter.Add(sp);
                            }
                            tmpPattern = "";
                            tmpReplace = "";
                            tmpLang = "";
                            continue;
                        }
                        // Text under any other element drops a pending pattern, so for pattern, note,
                        // replace the pattern is lost and no item is added.
                        tmpPattern = "";
                    }
                }
            }
            finally
            {
                r.Close();
            }
        }

        /// <summary>
        /// Same element-by-element parsing as loadSplitter, with an extra talk_only flag per entry.
        /// </summary>
        protected void loadReplacer()
        {
            FileInfo f = new FileInfo(Environment.GetCommandLineArgs()[0]);
            string xmlFilePath = f.Directory.FullName + @"\" + "replaceSetting.xml";
            f = new FileInfo(xmlFilePath);
            if (!f.Exists)
            {
                return;
            }
            Stream s = f.OpenRead();
            XmlTextReader r = new XmlTextReader(s);
            r.XmlResolver = null;

            string tmpReplace = "";
            string tmpPattern = "";
            string tmpName = "";
            string tmpLang = "";
            bool tmpTalkOnly = false;

            try
            {
                while (r.Read())
                {
                    r.MoveToContent();

                    if (r.NodeType == XmlNodeType.Element)
                    {
                        tmpName = r.Name;
                    }
                    if (r.NodeType == XmlNodeType.Text)
                    {
                        if (tmpName == "lang")
                        {
                            tmpLang = r.Value;
                            continue;
                        }
                        if (tmpName == "talk_only")
                        {
                            // Compared without regard to case, so "True" and "TRUE" both set the flag;
                            // any other text clears it.
                            tmpTalkOnly = (r.Value.ToLower() == "true");
                            continue;
                        }

                        if (tmpName == "pattern")
                        {
                            tmpPattern = r.Value;
                            continue;
                        }
                        if (tmpName == "replace")
                        {
                            tmpReplace = r.Value;
                            if (!string.IsNullOrEmpty(tmpPattern))
                            {
                                ReplacerItem sp = new ReplacerItem();
                                sp.pattern = tmpPattern;
                                sp.replace = tmpReplace;
                                sp.lang = tmpLang;
                                sp.talkOnly = tmpTalkOnly;
                                this.Replacer.Add(sp);
                            }
                            tmpPattern = "";
                            tmpReplace = "";
                            tmpLang = "";
                            // Resets the flag so it does not carry over to the next entry, which is
                            // assumed false unless it has its own talk_only.
                            tmpTalkOnly = false;
                            continue;
                        }
                        tmpPattern = "";
                    }
                }
            }
            finally
            {
                r.Close();
            }
        }

        /// <summary>
        /// Same parsing as loadSplitter, reading talkPreReplacer.xml into TalkPreReplacer.
        /// </summary>
        protected void loadTalkPreReplacer()
        {
            FileInfo f = new FileInfo(Environment.GetCommandLineArgs()[0]);
            string xmlFilePath = f.Directory.FullName + @"\" + "talkPreReplacer.xml";
            f = new FileInfo(xmlFilePath);
            if (!f.Exists)
            {
                return;
            }
            Stream s = f.OpenRead();
            XmlTextReader r = new XmlTextReader(s);
            r.XmlResolver = null;

            string tmpReplace = "";
            string tmpPattern = "";
            string tmpName = "";
            string tmpLang = "";

            try
            {
                while (r.Read())
                {
                    r.MoveToContent();

                    if (r.NodeType == XmlNodeType.Element)
                    {
                        tmpName = r.Name;
                    }
                    if (r.NodeType == XmlNodeType.Text)
                    {
                        if (tmpName == "lang")
                        {
                            tmpLang = r.Value;
                            continue;
                        }

                        if (tmpName == "pattern")
                        {
                            tmpPattern = r.Value;
                            continue;
                        }
                        if (tmpName == "replace")
                        {
                            tmpReplace = r.Value;
                            if (!string.IsNullOrEmpty(tmpPattern))
                            {
                                SplitterItem sp = new SplitterItem();
                                sp.pattern = tmpPattern;
                                sp.replace = tmpReplace;
                                sp.lang = tmpLang;
                                this.TalkPreReplacer.Add(sp);
                            }
                            tmpPattern = "";
                            tmpReplace = "";
                            tmpLang = "";
                            continue;
                        }
                        tmpPattern = "";
                    }
                }
            }
            finally
            {
                r.Close();
            }
        }


        /// <summary>
        /// GetValue returns null for a missing name, and calling ToString on that throws, so the
        /// catch turns a missing value into "". Every default in load relies on this.
        /// </summary>
        protected string getRegValue(string key)
        {
            try
            {
                return this.baseKey.GetValue(key).ToString();
            }
            catch
            {
                return "";
            }
        }
        #endregion

        public struct ReplacerItem
        {
            public string lang;
            public bool talkOnly;
            public string pattern;
            public string replace;
        }
        public struct SplitterItem
        {
            public string lang;
            public string pattern;
            public string replace;
        }
    }
}
