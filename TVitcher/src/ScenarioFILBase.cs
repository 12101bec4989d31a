/*
 * Delegates all staging to the loaded FIL script by sending each action to player.FIL.FilToTVML as
 * a command line such as "(init)" or "A: (pretalk)". TalkRandom wraps the spoken text between the
 * pre-talk and post-talk commands of a talker, and the talker is chosen per screen name.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Resources;
using System.Web;
using T2VCore;

namespace TVitcher
{
	class ScenarioFILBase : ScenarioAbstract
	{
		protected FILItem filObject;
		int patternCount;
		int lastTalker = -1;
		String lastScreenName = "";

		public ScenarioFILBase(Config config, T2VCore.Player player, string FILName)
			: base(config, player, FILName)
		{
			filObject = config.FILs.Name2FIL(FILName);
			patternCount = filObject.NumOfChars;
		}

		protected String talkerName(int talkerId)
		{
			// 0 maps to "A", 1 to "B", and so on.
			return ((char)(65 + talkerId)).ToString();
		}
		protected string execFILcommand(string command)
		{
			string tvml = player.FIL.FilToTVML(fil, command) + Environment.NewLine;
			return tvml;
		}
		public override string Init()
		{
			return execFILcommand("(init)");
		}

		public override string TalkRandom(Tweet tweet)
		{
			Random rand = new Random();
			int talker = lastTalker;
			if (lastScreenName != tweet.ScreenName)
			{
				// Consecutive tweets from one screen name keep the same talker. A new name moves 1
				// to patternCount-2 places, wrapping: with 4 talkers and last 3, (3+1)%4=0 or
				// (3+2)%4=1.
				talker = (talker + rand.Next(1, patternCount - 1)) % patternCount;
			}
			lastTalker = talker;
			lastScreenName = tweet.ScreenName;

			string talkerName = this.talkerName(talker);
			return PreTalk(talkerName, tweet) + talk(talkerName, "man", tweet.Text) + PostTalk(talkerName, tweet);
		}

		//pretalk: アメンバーに名前を設定
		public string PreTalk(String talker, Tweet tweet)
		{
			string tvml = execFILcommand(talker + ": (pretalk)");
			tvml += execFILcommand("usericon: " + tweet.ThumbnailUrl.ToString());
			tvml += execFILcommand("username: " + tweet.ScreenName);
			return tvml;
		}
		//posttalk
		public string PostTalk(String talker, Tweet tweet)
		{
			string tvml = execFILcommand(talker + ": (posttalk)");
			return tvml;
		}
		public override string UndoPosition()
		{
			string tvml = execFILcommand("(reset position)");
			return tvml;
		}
		public override String Message(String message)
		{
			string tvml = execFILcommand("message: " + message);
			return tvml;
		}

		protected override string talkLine(string character, string text, string lang)
		{
			string caption = text; // キャプションは置き換え前のテキストとする
			text = talkFilter(text, lang);
			// Puts a comma before the colon of "(字幕:" or "(caption:" inside the text, so it
			// differs from the caption marker appended next.
			text = Regex.Replace(text, @"([\(（])\s*(字幕|caption)([:：])", "$1$2,$3");
			string tvml = execFILcommand(String.Format("{0}:{1} (字幕:{2})", character, text, caption));
			// Replaces the language suffix in the FIL's setvoice lines with the detected one, so
			// voicetype="man_ja" becomes "man_en" for English text.
			tvml = Regex.Replace(tvml, @"^\s*(character:\s*setvoice\(name=[A-Z],\s*voicetype=""?\w+_)(ja|en)(""?)", "$1"+lang+"$3", RegexOptions.Multiline|RegexOptions.IgnoreCase);
			return tvml;
		}
	}
}
