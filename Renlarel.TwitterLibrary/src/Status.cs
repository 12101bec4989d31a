/*
 * Builds a status from a JSON object, reading the author from its nested user dictionary.
 */
using System;
using System.Collections.Generic;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// つぶやき
	/// </summary>
	public class Status
	{
		/// <summary>ステータスID</summary>
		public long Id;
		/// <summary>本文</summary>
		public string Text;
		/// <summary>投稿日時</summary>
		public DateTime CreatedAt;
		/// <summary>投稿者</summary>
		public User User;

		/// <summary>
		/// JSONのdictionaryから生成
		/// </summary>
		public Status(Dictionary<string, object> dic)
		{
			Id = Convert.ToInt64(dic["id"]);
			Text = dic["text"].ToString();
			// Although a field is also named User, C# resolves this call to the static method on
			// the User type.
			CreatedAt = User.parseDate(dic["created_at"]);
			User = new User((Dictionary<string, object>)dic["user"]);
		}
	}
}
