/*
 * Builds search hits from a JSON object whose results entry holds an object[] of hit dictionaries;
 * it reverses that array and stops after count items when count is given.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// 検索結果
	/// </summary>
	public class SearchResult
	{
		/// <summary>
		/// 検索でヒットしたつぶやき
		/// </summary>
		public class Item
		{
			public long Id;
			public string Text;
			public DateTime CreatedAt;
			public string FromUser;
			public Uri ProfileImageUrl;

			public Item(Dictionary<string, object> dic)
			{
				Id = Convert.ToInt64(dic["id"]);
				Text = dic["text"].ToString();
				CreatedAt = User.parseDate(dic["created_at"]);
				FromUser = dic["from_user"].ToString();
				ProfileImageUrl = new Uri(dic["profile_image_url"].ToString());
			}
		}

		/// <summary>ヒットしたつぶやき（古い順）</summary>
		public List<Item> Items = new List<Item>();

		/// <summary>
		/// 空の結果
		/// </summary>
		public SearchResult(Dictionary<string, object> dic)
			: this(dic, null)
		{
		}

		/// <summary>
		/// JSONのdictionaryから、タイムラインと同じく古い順にcount件まで生成
		/// </summary>
		public SearchResult(Dictionary<string, object> dic, int? count)
		{
			if (!dic.ContainsKey("results")) return;
			foreach (Dictionary<string, object> node in ((object[])dic["results"]).Reverse())
			{
				Items.Add(new Item(node));
				// With count null the lifted comparison is false, so every hit is kept, and
				// because the check follows the Add, count 0 still keeps one. E.g. count 3 keeps
				// the last three array entries, last first.
				if (Items.Count >= count && count != null) break;
			}
		}
	}
}
