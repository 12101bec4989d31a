/*
 * Declares the contract a scenario class implements, where each member returns a string, together
 * with enums for language, layout design, playback status and the kind of timeline being read.
 */
using System.Collections.Generic;

namespace TVitcher
{
	public interface ScenarioInterface
	{
		// 初期化
		string Init();

		// 通常時のトーク
		string TalkRandom(Tweet tweet);

		// コメント
		string Message(string message);

		// だめ巻き戻し
		string UndoPosition();

		// ノーツイート
		string NoTweet();

		// モード変更
		string ModeChange(string mode, string param);

		// 次へ
		string Next();

		// 巻き戻し
		string Rewind();
	}

	public enum LanguageModes
	{
		English,
		Japanese
	}

	public enum DesignPatterns
	{
		SimpleSmall,
		SimpleBig
	}

	// ステータス
	public enum PlayStatus
	{
		Stopping,
		Playing,
		ModeChanging,
		ApiLimit,
		Error
	}

	public enum TimelineModes
	{
		Nothing,
		Home,
		User,
		DirectMessage,
		List,
		Search
	}
}
