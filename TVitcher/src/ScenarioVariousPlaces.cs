/*
 * Plays tweets in 15 built-in situations whose TVML comes from the various_places resources.
 * PreTalk fills the situation's "init" resource with the tweet's screen name and icon, and Talk
 * speaks the text with that situation's character and voice. PostTalk hides the tweet overlays and
 * appends the "post" resource. The situation index selects from Characters and VoiceTypes, so both
 * lists must keep one entry per enum value in enum order.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using System.Resources;
using System.Web;
using T2VCore;

namespace TVitcher
{
	public class ScenarioVariousPlaces : ScenarioAbstract
	{

		public enum Situations {
			Park1, Park2, Park3, Park4,
			ShouwaRoom1, ShouwaRoom2,
			UnderTheMoon1, UnderTheMoon2, UnderTheMoon3,
			Living1, Living2, Living3,
			Track1, Track2,
			SpaceShip1
		}
		const int PatternCount = 15;

		public List<string> Characters = new List<string>{
			"A", "B", "C", "D", "C", "D", "E", "A", "C", "F", "E", "C", "D", "F", "E"
		};

		public List<string> VoiceTypes = new List<string>{
			"woman", "girl", "man", "boy", "man", "boy", "girl", "woman", "man", "woman", "girl", "man", "boy", "woman", "girl"
		};

		Situations lastSituation = Situations.Living1;
		String lastScreenName = "";

		public ScenarioVariousPlaces(Config config, T2VCore.Player player, string FILFilename)
			: base(config, player, FILFilename)
		{
		}
		public override string Init()
		{
			return various_places.init;
		}
		public override string TalkRandom(Tweet tweet)
		{
			Random rand = new Random();
			Situations situation = lastSituation;
			if (lastScreenName != tweet.ScreenName)
			{
				// Same rotation as in ScenarioFILBase, starting from Living1: a new screen name
				// moves 1 to 13 situations, wrapping at 15.
				situation = (Situations)(((int)situation + rand.Next(1, PatternCount - 1)) % PatternCount);
			}
			lastSituation = situation;
			lastScreenName = tweet.ScreenName;

			return PreTalk(situation, tweet) + Talk(situation, tweet) + PostTalk(situation, tweet);
		}

		public override string Message(string message)
		{
			const string character = "A";
			const string voice = "girl";
			string tvml = "";
			tvml += various_places.defaultMessage;
			tvml += Environment.NewLine;
			tvml += talk(character, voice, message);
			return tvml;
		}

		public override string UndoPosition()
		{
			// Replays the last situation's init resource with the last screen name and a fixed
			// icon URL.
			string FILLine = various_places.ResourceManager.GetString("init" + lastSituation.ToString());
			Dictionary<string, string> data;
			data = new Dictionary<string, string>() {
				{"screen_name", lastScreenName},
				{"thumbnail_url", "http://a1.twimg.com/profile_images/1124040897/at-twitter.png"}
			};
			return expand(FILLine, data);
		}
		//pretalk: アメンバーに名前を設定
		public string PreTalk(Situations situation, Tweet tweet)
		{
			// The resource key is "init" plus the enum name, e.g. "initPark1".
			string FILLine = various_places.ResourceManager.GetString("init" + situation.ToString());
			Dictionary<string, string> data;
			data = new Dictionary<string, string>() {
				{"screen_name", tweet.ScreenName},
				{"thumbnail_url", tweet.ThumbnailUrl.ToString()}
			};
			return expand(FILLine, data);
		}
		//talk
		public string Talk(Situations situation, Tweet tweet)
		{
			string character = Characters[(int)situation];
			string voice = VoiceTypes[(int)situation];
			string FILLine = talk(character, voice, tweet.Text);
			return FILLine;
		}
		//posttalk
		public string PostTalk(Situations situation, Tweet tweet)
		{
			string FILLine = various_places.ResourceManager.GetString("post" + situation.ToString());
			// A missing post resource yields an empty string, which leaves only the overlay-off
			// commands.
			if (String.IsNullOrEmpty(FILLine))
			{
				FILLine = "";
			}
			//テロップ消す
			FILLine =
				"drawing: display( name=twitterIcon, switch=off )" + Environment.NewLine +
				"drawing: display( name=twitterUser , switch=off )" + Environment.NewLine +
				FILLine;
			return FILLine;
		}
	}
}
