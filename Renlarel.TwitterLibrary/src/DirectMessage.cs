/*
 * Builds a direct message from a JSON object dictionary: id goes through Convert.ToInt64,
 * created_at through User.parseDate, and the nested sender dictionary becomes a User; a missing
 * key throws KeyNotFoundException.
 */
using System;
using System.Collections.Generic;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// ダイレクトメッセージ
	/// </summary>
	public class DirectMessage
	{
		/// <summary>メッセージID</summary>
		public long Id;
		/// <summary>本文</summary>
		public string Text;
		/// <summary>送信日時</summary>
		public DateTime CreatedAt;
		/// <summary>送信者</summary>
		public User Sender;

		/// <summary>
		/// JSONのdictionaryから生成
		/// </summary>
		public DirectMessage(Dictionary<string, object> dic)
		{
			Id = Convert.ToInt64(dic["id"]);
			Text = dic["text"].ToString();
			CreatedAt = User.parseDate(dic["created_at"]);
			Sender = new User((Dictionary<string, object>)dic["sender"]);
		}
	}
}
