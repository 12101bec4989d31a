/*
 * Base for scenarios that turn tweet text into TVML script. The constructor loads the chosen FIL
 * into the player and takes the rule lists from Config. talk pre-filters the text, emits a
 * setvoice line, applies the general replacers and pulls out bracketed asides the FIL defines.
 * talkAutoSplit then cuts the rest into chunks, and talkLine turns each chunk into one command.
 * NoTweet, ModeChange, Next and Rewind route fixed texts through the subclass's Message.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Web;
using T2VCore;

namespace TVitcher
{
	public abstract class ScenarioAbstract : ScenarioInterface
	{
		protected Config config;
		protected T2VCore.Player player;
		protected string fil;
		protected bool useKeywordFilter;
		protected List<Config.SplitterItem> splitter;
		protected List<Config.ReplacerItem> replacer;
		protected List<Config.SplitterItem> talkPreReplacer;

		public abstract string Init();
		public abstract string TalkRandom(Tweet tweet);
		public abstract string UndoPosition();
		public abstract string Message(string message);
		public ScenarioAbstract(Config aconfig, T2VCore.Player aplayer, String FILFilename)
		{
			config = aconfig;
			player = aplayer;
			player.FIL.Load(FILFilename);
			FileInfo fi = new FileInfo(FILFilename);
			// A path not found in config.FILs leaves fil as "default" and useKeywordFilter false.
			if (config.FILs.exists(FILFilename))
			{
				FILItem filitem = config.FILs.Name2FIL(FILFilename);
				fil = filitem.Name;
				useKeywordFilter = filitem.useKeywordFilter;
			}
			else
			{
				fil = "default";
			}
			splitter = aconfig.Splitter;
			replacer = aconfig.Replacer;
			talkPreReplacer = aconfig.TalkPreReplacer;
		}
		public bool UseKeywordFilter()
		{
			return useKeywordFilter;
		}
		public string NoTweet()
		{
			return Message(texts.no_tweet);
		}
		public string ModeChange(string mode, string param)
		{
			return Message(texts.mode_change);
		}
		public string Next()
		{
			return Message(texts.next_tweet);
		}
		public string Rewind()
		{
			return Message(texts.rewind_tweet);
		}
		protected bool isAscii(string text)
		{
			// Text counts as English only when it has no half-width katakana and every character
			// takes one Shift_JIS byte: "abc" is 3 chars and 3 bytes, while "あ" is 1 char and 2
			// bytes.
			if (Regex.Match(text, "[ｱ-ﾝ]").Success) return false; // 半角カタカナは全角カタカナにする
			return text.Length ==
				Encoding.GetEncoding("shift_jis").GetBytes(text).Length;
		}
		/// <summary>
		/// Replaces each {{key}} placeholder with its value, and null values become empty. Double
		/// quotes become &amp;quot; in caption and spaces elsewhere, so the quoted TVML argument
		/// stays intact: say "hi" becomes say  hi . The result is right-trimmed and ends with one
		/// newline.
		/// </summary>
		protected string expand(string tvml, Dictionary<string, string> data)
		{
			String key, val, enc;
			foreach (KeyValuePair<string, string> pair in data)
			{
				key = pair.Key;
				val = String.IsNullOrEmpty(pair.Value) ? "" : pair.Value;
				if (key == "caption")
				{
					enc = val.Replace("\"", "&quot;");
				}
				else
				{
					enc = val.Replace("\"", " ");
				}
				tvml = tvml.Replace("{{" + key + "}}", enc);
			}
			return tvml.TrimEnd() + Environment.NewLine;
		}

		protected virtual string talkPreFilter(string text)
		{
			string lang = isAscii(text) ? "en" : "ja";
			foreach (Config.SplitterItem item in talkPreReplacer)
			{
				if (item.lang == "" || item.lang == lang)
				{
					text = Regex.Replace(text, item.pattern, item.replace);
				}
			}
			return text;
		}

		protected string talk(string character, string voice, string text)
		{
			if (useKeywordFilter || config.UsePreFilter)
			{
				text = talkPreFilter(text);
			}

			string tvml = "";
			// Language is decided after pre-filtering, and the voicetype becomes e.g. man_ja.
			string lang = isAscii(text) ? "en" : "ja";
			tvml += "character: setvoice( name=" + character + ", voicetype=\"" + voice + "_" + lang + "\" )" + Environment.NewLine;
			foreach (Config.ReplacerItem item in replacer)
			{
				if (!item.talkOnly && (item.lang == "" || item.lang == lang))
				{
					text = Regex.Replace(text, item.pattern, item.replace);
				}
			}
			//改行は空白に
			text = Regex.Replace(text, "[\r\n]", " ");
			//（で挟まれた部分は字幕
			text = Regex.Replace(text, "[(（]", "\n$0");
			// Each opening and closing bracket gets a line break, so "hi (laughs) ok" becomes the
			// lines "hi ", "(laughs)" and " ok".
			text = Regex.Replace(text, "[)）]", "$0\n");
			string[] lines = text.Split('\n');
			string tmp = "";
			foreach (string line in lines)
			{
				if (Regex.Match(line, @"^[(（].+[)）]$").Success)
				{
					string FILLine = character + ":" + line;
					string FILTvml = player.FIL.FilToTVML(fil, FILLine);
					// A registered aside flushes the pending text first, which keeps the output in
					// the original order; an unregistered aside is spoken along with the text.
					if (FILTvml != "")
					{
						if (tmp != "")
						{
							tvml += talkAutoSplit(character, tmp, lang) + Environment.NewLine;
							tmp = "";
						}
						tvml += FILTvml + Environment.NewLine;
						continue; // 括弧のある独白は登録された時だけ置き換え
					}
				}
				tmp += line;
			}
			if (tmp.Length > 0)
			{
				tvml += talkAutoSplit(character, tmp, lang) + Environment.NewLine;
			}
			return tvml;
		}
		protected string talkAutoSplit(string character, string text, string lang)
		{
			string tvml = "";
			// Chunk limit in characters: 60 for Japanese, 40 for English.
			int max = lang == "ja" ? 60 : 40;

			//(#hashtagで始まる部分(ハッシュタグ検索へのリンク)は全体をまとめてスペース１つ
			text = Regex.Replace(text, @"\(#[\w_]+ +live at http://.+? \)", " ");
			foreach (Config.SplitterItem item in splitter)
			{
				if (item.lang == "" || item.lang == lang)
				{
					text = Regex.Replace(text, item.pattern, item.replace);
				}
			}

			string[] splitted = text.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
			string line = "";
			foreach (String part in splitted)
			{
				// Each piece adds a leading space, and that space counts toward the limit. English
				// example: pieces of 30 and 15 chars give a line of 31; 31+15=46>40, so the first
				// line is emitted and the second starts anew. A single piece longer than the limit
				// is still emitted whole.
				if (line.Length + part.Length > max && !string.IsNullOrEmpty(line))
				{
					tvml += talkLine(character.ToString(), line, lang);
					line = "";
				}
				line += " " + part;
			}
			if (line.Length > 0)
			{
				tvml += talkLine(character.ToString(), line, lang);
			}
			return tvml;
		}

		protected string talkFilter(string text, string lang)
		{
			text = text.Replace('\r', ' ').Replace('\n', ' ').Trim();
			text = Regex.Replace(text, "\\s+", " ");
			string pattern;
			if (config.TalkMinimum)
			{
				pattern = @"[RQ]T[:\s]+@[\w_]+[\s:]+";
				text = Regex.Replace(text, pattern, " ");
				pattern = @"[\s,\.^\w]?@([\w_]+)[\s,\.^\w]?";
				text = Regex.Replace(text, pattern, " ");
				pattern = @"[\s,\.^\w]?#([\w_]+)[\s,\.^\w]?";//slim時は半角空白を削らないと機能しない
				text = Regex.Replace(text, pattern, " ");
			}
			else
			{
				pattern = @"([RQ]T)[:\s]+(@[\w_]+)[\s:]+";
				string rep = lang == "ja" ? "リツイート、$2 " : "Retweet,$2 ";
				text = Regex.Replace(text, pattern, rep);
				pattern = @"([\s,\.^\w]?)@([\w_]+)([\s,\.^\w]?)";
				rep = lang == "ja" ? "$1ユーザー$2、$3" : "$1User,$2,$3";
				text = Regex.Replace(text, pattern, rep);
				pattern = @"([\s,\.^\w]?)#([\w_]+)([\s,\.^\w]?)";
				rep = lang == "ja" ? "$1タグ$2、$3" : "$1$2$3";
				text = Regex.Replace(text, pattern, rep);
			}
			foreach (Config.ReplacerItem item in replacer)
			{
				if (item.talkOnly && (item.lang == "" || item.lang == lang))
				{
					text = Regex.Replace(text, item.pattern, item.replace);
				}
			}
			return text;
		}
		protected virtual string talkLine(string character, string text, string lang)
		{
			string caption = text; // キャプションは置き換え前のテキストとする
			text = talkFilter(text, lang);
			string cmd = "character: talk(name=\"{{character}}\", text=\"{{text}}\", caption=\"{{caption}}\")" + System.Environment.NewLine;
			Dictionary<string, string> data;
			data = new Dictionary<string, string>() {
				{"character", character},
				{"text", text},
				{"caption", caption}
			};
			return expand(cmd, data);
		}
	}
}
