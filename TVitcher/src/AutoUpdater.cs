/*
 * Reads a version XML feed and decides whether a newer release exists. After CheckUpdate it leaves
 * the newest version, the download URI and the optional comment in public fields for the caller to
 * read.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;

namespace TVitcher{
	class AutoUpdater{
		Config config;

		//バージョン確認用ページ
		private const string VersionCheckUrl = "http://updates.example/version/tvi_version.xml";

		public Uri DownloadUrl;				//アップデータプログラムのダウンロードURL
		public Version NewestVersion;		//最新バージョン
		public string UpdateComment;		//アップデートコメント(任意

		public AutoUpdater(Config aconfig) {
			this.config = aconfig;
		}

		//アップデートがあるかどうかを調べる
		//アップデートがあればtrue
		public bool CheckUpdate() {
			// Cleared first so a failed or partial check never leaves values from an earlier run
			// behind.
			this.DownloadUrl = null;
			this.NewestVersion = null;
			this.UpdateComment = null;

			XmlReader reader = null;
			try {
				Version now_ver = Config.CurrentVersion();

				//XMLを解析して適切なダウンロードURLを取得する
				reader = XmlReader.Create(VersionCheckUrl);
				string element_name = null;
				string language_check = null;

				// element_name and language_check carry the last start tag's name and lang
				// attribute forward to the text node that follows it. A value is taken only when
				// its element has no lang attribute or one matching the configured language. Any
				// exception, such as a network error, bad version text or a bad URI, makes the
				// method return false.
				while (reader.Read()) {
					reader.MoveToContent();
					if (reader.NodeType == XmlNodeType.Element) {
						element_name = reader.Name.ToLower().Trim();
						language_check = reader.GetAttribute("lang");
					}
					if (reader.NodeType == XmlNodeType.Text) {
						//言語を確認（lang属性がないかlang属性の値がconfig設定の言語と一致していればOK
						if (String.IsNullOrEmpty(language_check) || language_check.ToLower().Trim() == this.config.LanguageMode.ToString().ToLower()){
							if (element_name == "version") {
								this.NewestVersion = new Version(reader.Value);
							}
							if (element_name == "url") {
								this.DownloadUrl = new Uri(reader.Value);
							}
							if (element_name == "comment"){
								this.UpdateComment = reader.Value;
							}
						}
					}
				}

				//新バージョンが特定できていなければアップデートなし
				if (this.NewestVersion == null) return false;

				//ダウンロードURLが取得できていなければアップデートなし
				if (this.DownloadUrl == null) return false;

				//現在のバージョンが最新ならアップデートなし
				if (now_ver == this.NewestVersion) return false;

				//メジャーバージョンが現在より下ならアップデートなし
				if (now_ver.Major > this.NewestVersion.Major) return false;
				// Only Major and Minor decide the result. Current 1.2 against newest 1.3 gives
				// true. Against 1.2.5 it gives false, because build and revision are ignored.
				// Against 2.0 it gives true.
				if (now_ver.Major == this.NewestVersion.Major && now_ver.Minor >= this.NewestVersion.Minor) return false;

				//現在↑までクリアしていたら更新あり
				return true;
			} catch{
				//途中で例外が生じたら諦める
				return false;
			} finally {
				if (reader != null) reader.Close();
			}
		}
	}
}
