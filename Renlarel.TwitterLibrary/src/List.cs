/*
 * Wraps a JSON array of list objects: the constructor casts each element to a dictionary and
 * appends an Item holding its name and full_name, keeping array order; an element of another type
 * throws InvalidCastException.
 */
using System;
using System.Collections.Generic;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// リストの一覧
	/// </summary>
	public class List
	{
		/// <summary>
		/// リスト
		/// </summary>
		public class Item
		{
			/// <summary>リスト名</summary>
			public string Name;
			/// <summary>"@owner/slug" 形式の名前</summary>
			public string FullName;

			public Item(Dictionary<string, object> dic)
			{
				Name = dic["name"].ToString();
				FullName = dic["full_name"].ToString();
			}
		}

		/// <summary>リスト</summary>
		public List<Item> Items = new List<Item>();

		/// <summary>
		/// JSONのリスト群から生成
		/// </summary>
		public List(List<object> lists)
		{
			foreach (Dictionary<string, object> dic in lists)
				Items.Add(new Item(dic));
		}
	}
}
