/*
 * Holds a user's screen name and profile image URL from a JSON object, and parses the date strings
 * that the other model classes pass it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// Twitterのユーザー
	/// </summary>
	public class User
	{
		/// <summary>スクリーンネーム</summary>
		public string ScreenName;
		/// <summary>プロフィール画像のURL</summary>
		public Uri ProfileImageUrl;

		/// <summary>
		/// JSONのdictionaryから生成
		/// </summary>
		public User(Dictionary<string, object> dic)
		{
			ScreenName = dic["screen_name"].ToString();
			ProfileImageUrl = new Uri(dic["profile_image_url"].ToString());
		}

		/// <summary>
		/// Twitterの日付（"Wed Aug 27 13:08:45 +0000 2008" か検索APIの "Wed, 27 Aug 2008 13:08:45 +0000"）を解析
		/// </summary>
		internal static DateTime parseDate(object value)
		{
			// Text matching neither format exactly throws FormatException; the offset in the text
			// is applied and the result comes back as local time.
			return DateTime.ParseExact(value.ToString(),
				new string[] { "ddd MMM dd HH:mm:ss zzz yyyy", "ddd, dd MMM yyyy HH:mm:ss zzz" },
				CultureInfo.InvariantCulture, DateTimeStyles.None);
		}
	}
}
