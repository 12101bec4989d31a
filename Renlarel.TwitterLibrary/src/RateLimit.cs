/*
 * Reads API rate-limit counters from a JSON object; reset_time_in_seconds is taken as Unix
 * seconds, added to the UTC epoch and converted to the local time zone.
 */
using System;
using System.Collections.Generic;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// API制限の状況
	/// </summary>
	public class RateLimit
	{
		/// <summary>残りアクセス回数</summary>
		public int RemainingHits;
		/// <summary>時間あたりのアクセス回数上限</summary>
		public int HourlyLimit;
		/// <summary>カウントがリセットされる日時</summary>
		public DateTime ResetTime;

		/// <summary>
		/// JSONのdictionaryから生成
		/// </summary>
		public RateLimit(Dictionary<string, object> dic)
		{
			RemainingHits = Convert.ToInt32(dic["remaining_hits"]);
			HourlyLimit = Convert.ToInt32(dic["hourly_limit"]);
			ResetTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(Convert.ToInt64(dic["reset_time_in_seconds"])).ToLocalTime();
		}
	}
}
