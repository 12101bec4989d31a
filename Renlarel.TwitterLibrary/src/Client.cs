/*
 * Wraps Twitter's REST and search endpoints in one client that holds an OAuth helper and a cached
 * authenticated user. Each API method builds a string dictionary of parameters and passes it to
 * callApi. callApi encodes the parameters, sends them through the OAuth object (signed or
 * unsigned), and parses the JSON reply into dictionaries and arrays. The method then casts that
 * result and wraps it in User, Status, DirectMessage, RateLimit, List or SearchResult objects.
 * Authorization state is the OAuth token plus the cached user: authorize and reset clear the user,
 * and isAuthorized refills it through verify_credentials. Cursor-based methods loop until the
 * server reports cursor "0".
 */
using System.Linq;
using System.Web.Script.Serialization;
using System.Web;
using System.Collections.Generic;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// 動作確認済みAPI（認証時）：
	///	statuses public_timeline・home_timeline・user_timeline（要認証）・update、users show
	///	friendship、account rate_limit_status・verify_credentials
	///	favorites、trends・trendswoeid（認証時は不可）、help TEST PING、direct_messages
	/// TwitterNotes:
	///	user. show（show_user）の引数はscreen_nameとuser_idの否排他、！
	///	　 screen_nameでダメだったらuser_idで追加取得！
	/// </summary>
	public class Client
	{
		/// <summary>認証されたユーザー。非認証時はNull</summary>
		private User user;
		/// <summary>認証されたユーザー</summary>
		public User User
		{
			// Stays null until isAuthorized succeeds, because only isAuthorized assigns a non-null
			// value. It is cleared again by both authorize overloads and by reset.
			get { return user; }
		}

		/// <summary>OAuth認証処理</summary>
		private OAuth oauth;
		/// <summary>OAuth認証処理</summary>
		public OAuth Oauth
		{
			get { return oauth; }
		}
		/// <summary>
		/// 未設定時のデフォルトページサイズ
		/// </summary>
		public int DefaultPageSize = 10;

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public Client(string consumerKey, string consumerSecret)
		{
			// Only the consumer credentials are stored here; no token exists yet, so isAuthorized
			// returns false until one of the authorize overloads supplies a token.
			oauth = new OAuth(consumerKey, consumerSecret);
		}

		#endregion
		#region 認証用メソッド

		/// <summary>
		/// PIN-Codeの確認用URLを取得
		/// </summary>
		/// <returns>PIN-Codeの確認用URL</returns>
		public string getAuthorizeUrl()
		{
			// First step of the PIN flow: the caller shows this URL, obtains the PIN, then passes
			// it to authorize(string).
			return oauth.getAuthorizeUrl();
		}

		/// <summary>
		/// PIN-Codeから認証を行います
		/// </summary>
		/// <param name="pin">PIN-Code</param>
		/// <returns>認証の成否</returns>
		public bool authorize(string pin)
		{
			// Clearing the cached user forces isAuthorized to test the new token with a
			// verify_credentials call instead of returning the old user.
			user = null;
			try
			{
				// Any exception from the token exchange is swallowed. The result then depends only
				// on whether the OAuth object holds a token secret that verify_credentials
				// accepts.
				oauth.getAccessToken(pin);
			}
			catch
			{
				// スルー
			}
			return isAuthorized();
		}

		/// <summary>
		/// 認証トークンから認証を行います
		/// </summary>
		/// <param name="token">トークンの文字列</param>
		/// <param name="tokenSecret">トークンのシークレットキー</param>
		/// <returns>認証の成否</returns>
		public bool authorize(string token, string tokenSecret)
		{
			user = null;
			// The token is stored unchecked; the isAuthorized call on the next line performs the
			// network check and caches the user on success.
			oauth.setToken(token, tokenSecret);
			return isAuthorized();
		}

		/// <summary>
		/// 現在の認証状態を返却します
		/// </summary>
		/// <returns>認証状態</returns>
		public bool isAuthorized()
		{
			// Tokenが空なら即false
			if (string.IsNullOrEmpty(oauth.TokenSecret)) return false;
			// Userがいるなら認証成功
			if (user != null) return true;
			// 権限をチェックして現在のトークンが使えるかテスト
			try
			{
				// On success the user is cached, so later calls return true from the user check
				// without another request. Any exception (network failure, rejected token,
				// unexpected JSON) is reported as false and leaves no cached user.
				user = account_verifyCredintials();
				return true;
			}
			catch
			{
				user = null;
				return false;
			}
		}

		/// <summary>
		/// 認証情報と取得データをリセットします
		/// </summary>
		public void reset()
		{
			// Dropping the cached user means a later isAuthorized cannot answer true from the
			// cache and must reach the server again.
			user = null;
			oauth.reset();
		}
		#endregion
		#region アクセス

		/// <summary>
		/// メソッド呼び出し（認証利用）
		/// </summary>
		/// <param name="method">メソッド</param>
		/// <param name="url">アクセスURI</param>
		/// <param name="parameters">パラメータ群</param>
		/// <returns>取得JSONをdynamize化したもの</returns>
		protected object callApi(OAuth.Methods method, string url, Dictionary<string, string> parameters)
		{
			// Requests go signed by default; only calls that pass auth = false explicitly go out
			// unsigned.
			return callApi(method, url, parameters, true);
		}

		/// <summary>
		/// メソッド呼び出し
		/// </summary>
		/// <param name="method">メソッド</param>
		/// <param name="url">アクセスURI</param>
		/// <param name="parameters">パラメータ群</param>
		/// <returns>取得JSONをdynamize化したもの</returns>
		protected object callApi(OAuth.Methods method, string url, Dictionary<string, string> parameters, bool auth)
		{
			// A null dictionary is treated the same as an empty one.
			if (parameters == null)
				parameters = new Dictionary<string, string>();
			// POSTパラメータ生成
			string content = "";
			foreach (string str in parameters.Keys)
			{
				if (content.Length > 0)
					content += "&";
				// Only values are URL-encoded; keys are appended as written. For example,
				// {"status":"a b","lat":"35"} becomes "status=a+b&lat=35".
				content += str + "=" + HttpUtility.UrlEncode(parameters[str]);
			}
			// GETの場合はURLにパラメータを
			if (method == OAuth.Methods.GET)
			{
				// URLに?が付いてるかチェック
				if (url.Contains("?"))
					url += "&";
				else
					url += "?";
				// For GET the encoded pairs move into the query string and the body is emptied.
				// With no parameters the URL still gains a bare "?" or "&", for example
				// ".../verify_credentials.json?".
				url += content;
				content = "";
			}
			// APIを叩く
			string resultJson;
			// The flag picks a signed call with the stored token or a plain call without it. The
			// raw JSON text comes back either way.
			if (auth)
				resultJson = oauth.callAuthorizedRequest(method, url, content);
			else
				resultJson = oauth.callRequest(method, url, content);
			return decodeJson(resultJson);
		}
		
		/// <summary>
		/// 引数のJSON文字列をパース
		/// </summary>
		/// <param name="jsonText">JSON文字列</param>
		/// <returns>dynamic化したもの。database layerのようにアクセスできる</returns>
		protected object decodeJson(string jsonText)
		{
			JavaScriptSerializer json = new JavaScriptSerializer();
			// DeserializeObject turns JSON objects into Dictionary<string, object> and arrays into
			// object[]. Every caller casts to the shape it expects, so a different shape raises
			// InvalidCastException.
			return json.DeserializeObject(jsonText);
		}
		#endregion
		#region Twitter API - account

		/// <summary>
		/// 現在認証しているユーザーのプロフィールを取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-account%C2%A0verify_credentials
		/// </summary>
		/// <returns>認証しているユーザー</returns>
		public User account_verifyCredintials()
		{
			// isAuthorized treats any exception thrown here as an unusable token, so a failure
			// must surface as an exception rather than a return value.
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/account/verify_credentials.json",
					null);
			return new User(result);
		}

		/// <summary>
		/// 現在認証しているUserのUpdate回数の取得
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-account%C2%A0rate_limit_status
		/// </summary>
		/// <returns>Update取得状況</returns>
		public RateLimit account_rateLimitStatus()
		{
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/account/rate_limit_status.json",
					null);
			return new RateLimit(result);
		}

		/// <summary>
		/// IP単位でUpdate回数の取得
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-account%C2%A0rate_limit_status
		/// </summary>
		/// <returns>Update取得状況</returns>
		public RateLimit account_rateLimitStatusByIp()
		{
			// Same endpoint as account_rateLimitStatus, but auth is false, so the request is sent
			// through callRequest without the user token.
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/account/rate_limit_status.json",
					null,
					false);
			return new RateLimit(result);
		}

		#endregion

		#region Twitter API - users

		/// <summary>
		/// ユーザーを取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-users%C2%A0show
		/// </summary>
		/// <param name="idOrScreenName">ユーザーIDORScreenName</param>
		/// <returns>取得したユーザー</returns>
		public User users_show(string idOrScreenName)
		{
			// The id or screen name is concatenated into the path without encoding. A value
			// containing "/" or "?" changes the URL.
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/users/show/" + idOrScreenName + ".json",
					null);
			return new User(result);
		}

		#endregion
		#region Twitter API - statuses

		/// <summary>
		/// つぶやきを取得する
		/// https://dev.twitter.com/docs/api/1/get/statuses/public_timeline
		/// </summary>
		/// <returns>取得したつぶやき</returns>
		public List<Status> statuses_publicTimeline()
		{
			// Sent unsigned. Unlike the timeline methods below, the items keep the order in which
			// they appear in the response and are not trimmed to a count.
			object[] statusArray = (object[])callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/statuses/public_timeline.json",
					null,
					false);
			List<Status> statuses = new List<Status>();
			foreach(object item in statusArray)
			{
				Dictionary<string, object> node = (Dictionary<string, object>)item;
				Status status = new Status(node);
				statuses.Add(status);
			}
			return statuses;
		}

		/// <summary>
		/// 【試験中】つぶやきを投稿する
		/// </summary>
		/// <param name="status">投稿するメッセージ</param>
		/// <returns>投稿後のメッセージ</returns>
		public Status statuses_update(string status)
		{
			// Passes null for every optional field, so only the "status" pair is sent.
			return statuses_update(status, null, null, null, null, null);
		}

		/// <summary>
		/// 【試験中】つぶやきを投稿する
		/// https://dev.twitter.com/docs/api/1/post/statuses/update
		/// </summary>
		/// <param name="status">投稿メッセージ</param>
		/// <param name="in_reply_to_status_id">
		/// 返信先メッセージのIDを指定する
		///	コレがセットされていないと、handleがついても通知されない
		///	自身が送ったメッセージにマッチするIDでないとダメ
		/// </param>
		/// <param name="lat">投稿端末の緯度情報（始点0～-90終点0～90）</param>
		/// <param name="lng">投稿端末の経度情報（始点0～-180終点0～+180）</param>
		/// <param name="place_id">
		/// Places（施設）として投稿する場合に指定する
		/// http://apiwiki.twitter.com/Places-Resources >> Places_and_Geotagging
		///	統計情報で未到達情報が見れない
		///	Twitter側で処理している場合未設定
		/// </param>
		/// <param name="display_coordinates">
		/// 送信端末（デバイス）の緯度経度情報を公開する</param>
		/// <returns>投稿されたメッセージ</returns>
		public Status statuses_update(string status, long? in_reply_to_status_id, string lat, string lng, string place_id, string display_coordinates)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			pairs.Add("status", status);
			// Each optional field is added only when it has a value or a non-empty string. The
			// longitude is sent under the key "long", not "lng".
			if (in_reply_to_status_id.HasValue) pairs.Add("in_reply_to_status_id",in_reply_to_status_id.ToString());
			if (!string.IsNullOrEmpty(lat)) pairs.Add("lat",lat);
			if (!string.IsNullOrEmpty(lng)) pairs.Add("long",lng);
			if (!string.IsNullOrEmpty(place_id)) pairs.Add("place_id",place_id);
			if (!string.IsNullOrEmpty(display_coordinates)) pairs.Add("display_coordinates",display_coordinates);
			// The POST keeps the encoded pairs as the request body rather than the query string,
			// and the call is signed.
			Dictionary<string, object> result = (Dictionary<string, object>)callApi(OAuth.Methods.POST,
					"https://api.twitter.com/1/statuses/update.json",
					pairs);
			return new Status(result);
		}

		/// <summary>
		/// 認証ユーザのつぶやきと全フォローユーザのつぶやきを取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-statuses%C2%A0home_timeline
		/// </summary>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>指定条件以降のタイムライン</returns>
		public List<Status> statuses_homeTimeline(long? sinceId)
		{
			// Uses DefaultPageSize, sends no page, and leaves reverseOrder false.
			return statuses_homeTimeline(sinceId, DefaultPageSize, null, false);
		}

		/// <summary>
		/// 認証ユーザのつぶやきと全フォローユーザのつぶやきを、古い順に取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-statuses%C2%A0home_timeline
		/// </summary>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>指定条件以降のタイムライン</returns>
		public List<Status> statuses_homeTimelineReverse(long? sinceId)
		{
			return statuses_homeTimeline(sinceId, DefaultPageSize, null, true);
		}

		/// <summary>
		/// 認証ユーザのつぶやきと全フォローユーザのつぶやきを取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-statuses%C2%A0home_timeline
		/// </summary>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <param name="count">取得する件数。nullで200がMAX</param>
		/// <param name="reverseOrder">古い順に取得する場合はtrue。取得件数（count）の指定がない場合取得件数は200件</param>
		/// <returns>指定条件以降のタイムライン</returns>
		public List<Status> statuses_homeTimeline(long? sinceId, int? count, int? page, bool reverseOrder)
		{
			// Three parameter cases share one pattern. Take count 10 with sinceId 500 and
			// reverseOrder false: it sends since_id=500&count=200. With reverseOrder true:
			// max_id=500&count=10. With sinceId null: count=10 only. In every case the result is
			// later cut to count items.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			if (sinceId.HasValue)
			{
				if (reverseOrder)
				{
					pairs.Add("max_id", sinceId.ToString());
					if (count.HasValue)
						pairs.Add("count", count.ToString());
				}
				else
				{
					pairs.Add("since_id", sinceId.ToString());
					pairs.Add("count", "200");// リバース方式はMAXで取りたい
				}
			}
			else
			{
				if (count.HasValue)
					pairs.Add("count", count.ToString());
			}
			// The page number is added independently of the since/max choice.
			if (page.HasValue)	pairs.Add("page",page.ToString());

			object[] resultArray = (object[])callApi(OAuth.Methods.GET,
				"https://api.twitter.com/1/statuses/home_timeline.json",
				pairs);
			List<Status> results = new List<Status>();
			// The response is walked in reverse on every call, whatever reverseOrder says; the
			// flag only changes the parameters. With count 10 and 200 items returned, the last 10
			// of the response are kept, in reverse order. A null count keeps everything, because
			// the lifted comparison with null is false.
			foreach (Dictionary<string, object> node in resultArray.Reverse())
			{
				Status status = new Status(node);
				results.Add(status);
				if (results.Count >= count && count != null) break;
			}
			return results;
		}

		/// <summary>
		/// 指定ユーザのつぶやきを取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-statuses%C2%A0user_timeline
		/// </summary>
		/// <param name="id">ユーザーIDORスクリーンネーム</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>指定条件以降のユーザのタイムライン</returns>
		public List<Status> statuses_userTimeline(string id, long? sinceId)
		{
			// Short form for one user; DefaultPageSize applies and reverseOrder is false.
			return statuses_userTimeline(id, sinceId, DefaultPageSize, null, false);
		}

		/// <summary>
		/// 指定ユーザのつぶやきを、古い順に取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-statuses%C2%A0user_timeline
		/// </summary>
		/// <param name="id">ユーザーIDORスクリーンネーム</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>指定条件以降のユーザのタイムライン</returns>
		public List<Status> statuses_userTimelineReverse(string id, long? sinceId)
		{
			// Same as above but reverseOrder is true, so sinceId is sent as max_id.
			return statuses_userTimeline(id, sinceId, DefaultPageSize, null, true);
		}

		/// <summary>
		/// 指定ユーザのつぶやきを取得する
		/// http://apiwiki.twitter.com/Twitter-REST-API-Method%3A-statuses%C2%A0user_timeline
		/// </summary>
		/// <param name="id">ユーザーIDORスクリーンネーム</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <param name="count">取得する件数。nullで200がMAX</param>
		/// <param name="reverseOrder">古い順に取得する場合はtrue。取得件数（count）の指定がない場合取得件数は200件</param>
		/// <returns>指定条件以降のユーザのタイムライン</returns>
		public List<Status> statuses_userTimeline(string id, long? sinceId, int? count, int? page, bool reverseOrder)
		{
			// Same parameter rules as statuses_homeTimeline: since_id forces count 200, and max_id
			// or no sinceId sends the caller's count.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			if (sinceId.HasValue)
			{
				if (reverseOrder)
				{
					pairs.Add("max_id", sinceId.ToString());
					if (count.HasValue)
						pairs.Add("count", count.ToString());
				}
				else
				{
					pairs.Add("since_id", sinceId.ToString());
					pairs.Add("count", "200");// リバース方式はMAXで取りたい
				}
			}
			else
			{
				if (count.HasValue)
					pairs.Add("count", count.ToString());
			}
			if (page.HasValue)	pairs.Add("page",page.ToString());

			// The id is placed in the path unencoded, as in users_show.
			object[] resultArray = (object[])callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/statuses/user_timeline/" + id + ".json",
					pairs);
			List<Status> results = new List<Status>();
			// The response is reversed and trimmed to count, exactly as in statuses_homeTimeline.
			foreach (Dictionary<string, object> node in resultArray.Reverse())
			{
				Status status = new Status(node);
				results.Add(status);
				if (results.Count >= count && count != null) break;
			}
			return results;
		}
		#endregion
		#region Twitter API - lists

		/// <summary>
		/// 作成したリスト一覧を取得
		/// GET lists
		/// http://support.twitter.com/forums/10711/entries/81123
		/// </summary>
		/// <param name="id">ユーザー ID もしくは screen_name（@マーク無しのTwitterユーザー名）</param>
		public List list_userLists(string id)
		{
			// "-1" requests the first page. The loop follows next_cursor until the server returns
			// 0, concatenating each page's "lists" array before wrapping the whole set in one
			// List.
			string cursor = "-1";
			List<object> lists = new List<object>();
			while (cursor != "0")
			{
				Dictionary<string, object> json = list_userLists(id, cursor);
				lists.AddRange((object[])json["lists"]);
				cursor = json["next_cursor"].ToString();
			}
			return new List(lists);
		}

		/// <param name="id">ユーザー ID もしくは screen_name（@マーク無しのTwitterユーザー名）</param>
		/// <param name="cursor">取得カーソル</param>
		public Dictionary<string, object> list_userLists(string id, string cursor)
		{
			// Fetches a single page and returns the raw dictionary. Callers read "lists" and
			// "next_cursor" from it.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			pairs.Add("cursor", cursor);
			Dictionary<string, object> result = (Dictionary<string, object>)callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/" + id + "/lists.json",
					pairs);
			return result;
		}

		/// <summary>
		/// 登録したリスト一覧を取得
		/// GET lists/subscriptions
		/// http://support.twitter.com/forums/10711/entries/81123
		/// 統計情報では、認証・未認証ともにUpdateに計上されることを確認
		/// </summary>
		/// <param name="id">ユーザー ID もしくは screen_name（@マーク無しのTwitterユーザー名）</param>
		public List list_userListsSubscriptions(string id)
		{
			// Same cursor loop as list_userLists, over the subscriptions endpoint.
			string cursor = "-1";
			List<object> lists = new List<object>();
			while (cursor != "0")
			{
				Dictionary<string, object> json = list_userListsSubscriptions(id, cursor);
				lists.AddRange((object[])json["lists"]);
				cursor = json["next_cursor"].ToString();
			}
			return new List(lists);
		}

		/// <param name="id">ユーザー ID もしくは screen_name（@マーク無しのTwitterユーザー名）</param>
		/// <param name="cursor">取得カーソル</param>
		public Dictionary<string, object> list_userListsSubscriptions(string id, string cursor)
		{
			// Single page of subscriptions; the caller drives the cursor.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			pairs.Add("cursor", cursor);
			Dictionary<string, object> result = (Dictionary<string, object>)callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/" + id + "/lists/subscriptions.json",
					pairs);
			return result;
		}

		/// <summary>
		/// つぶやきを取得する
		/// GET lists/:owner_id/:slug/statuses
		/// https://dev.twitter.com/docs/api/1/get/lists/statuses
		/// </summary>
		/// <param name="userId">リストの所有者 ID</param>
		/// <param name="listId">リストの slug（リスト名を URL エンコード）</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		public List<Status> list_userListsStatuses(string userId, string listId, long? sinceId)
		{
			// Short form using DefaultPageSize, no page, and reverseOrder false.
			return list_userListsStatuses(userId, listId, sinceId, DefaultPageSize, null, false);
		}

		/// <summary>
		/// 古い順に、つぶやきを取得する
		/// GET lists/:owner_id/:slug/statuses
		/// https://dev.twitter.com/docs/api/1/get/lists/statuses
		/// </summary>
		/// <param name="userId">リストの所有者 ID</param>
		/// <param name="listId">リストの slug（リスト名を URL エンコード）</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		public List<Status> list_userListsStatusesReverse(string userId, string listId, long? sinceId)
		{
			// Same as above with reverseOrder true, so sinceId is sent as max_id.
			return list_userListsStatuses(userId, listId, sinceId, DefaultPageSize, null, true);
		}

		/// <summary>
		/// つぶやきを取得する
		/// GET lists/:owner_id/:slug/statuses
		/// https://dev.twitter.com/docs/api/1/get/lists/statuses
		/// </summary>
		/// <param name="userId">リストの所有者 ID</param>
		/// <param name="listId">リストの slug（リスト名を URL エンコード）</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <param name="count">取得する件数。nullで200がMAX</param>
		public List<Status> list_userListsStatuses(string userId, string listId, long? sinceId, int? count, int? page, bool reverseOrder)
		{
			// The paging choice matches the timelines, but the size key is "per_page" when sinceId
			// is given and "count" when it is null. With sinceId null and count 10 the request
			// carries count=10.
			Dictionary<string, string> parameters = new Dictionary<string, string>();
			if (sinceId.HasValue)
			{
				if (reverseOrder)
				{
					parameters.Add("max_id", sinceId.ToString());
					if (count.HasValue)
						parameters.Add("per_page", count.ToString());
				}
				else
				{
					parameters.Add("since_id", sinceId.ToString());
					parameters.Add("per_page", "200");// リバース方式はMAXで取りたい
				}
			}
			else
			{
				if (count.HasValue)
					parameters.Add("count", count.ToString());
			}
			if (page.HasValue) parameters.Add("page", page.ToString());

			// Both owner and slug go into the path as given, so the slug must already be URL-safe.
			object[] resultArray = (object[])callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/" + userId + "/lists/" + listId + "/statuses.json",
					parameters);
			List<Status> results = new List<Status>();
			// The response is reversed and cut to count, as in the other timeline methods.
			foreach (Dictionary<string, object> node in resultArray.Reverse())
			{
				Status status = new Status(node);
				results.Add(status);
				if (results.Count >= count && count != null) break;
			}
			return results;
		}

		#endregion
		#region Twitter API - direct_messages
		/// <summary>
		/// つぶやきを取得する
		/// </summary>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		public List<DirectMessage> directMessages(long? sinceId)
		{
			// Short form using DefaultPageSize and reverseOrder false.
			return directMessages(sinceId, DefaultPageSize, null, false);
		}

		/// <summary>
		/// 古い順に、つぶやきを取得する
		/// </summary>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		public List<DirectMessage> directMessagesReverse(long? sinceId)
		{
			// Same as above with reverseOrder true.
			return directMessages(sinceId, DefaultPageSize, null, true);
		}

		/// <summary>
		/// つぶやきを取得する
		/// </summary>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <param name="count">取得する件数。nullで200がMAX</param>
		public List<DirectMessage> directMessages(long? sinceId, int? count, int? page, bool reverseOrder)
		{
			// Same since_id/max_id/count rules as statuses_homeTimeline. The request is signed
			// because callApi defaults to auth = true.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			if (sinceId.HasValue)
			{
				if (reverseOrder)
				{
					pairs.Add("max_id", sinceId.ToString());
					if (count.HasValue)
						pairs.Add("count", count.ToString());
				}
				else
				{
					pairs.Add("since_id", sinceId.ToString());
					pairs.Add("count", "200");// リバース方式はMAXで取りたい
				}
			}
			else
			{
				if (count.HasValue)
					pairs.Add("count", count.ToString());
			}
			if (page.HasValue) pairs.Add("page", page.ToString());

			object[] resultArray = (object[])callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/direct_messages.json",
					pairs);
			List<DirectMessage> results = new List<DirectMessage>();
			// Each reversed element is wrapped as a DirectMessage, and the loop stops once count
			// messages are collected.
			foreach (Dictionary<string, object> node in resultArray.Reverse())
			{
				DirectMessage message = new DirectMessage(node);
				results.Add(message);
				if (results.Count >= count && count != null) break;
			}
			return results;
		}

		#endregion
		#region Twitter API - Search
		/// <summary>
		/// 言語を問わず指定キーワードを含むつぶやきを検索する
		/// http://search.twitter.com/api/#search
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>検索結果</returns>
		public SearchResult search(string keyword, long? sinceId)
		{
			// No lang or locale is sent, so results are not filtered by language.
			return search(keyword, sinceId, null, null, DefaultPageSize, null, false);
		}

		/// <summary>
		/// 言語を問わず指定キーワードを含むつぶやきを検索する
		/// http://search.twitter.com/api/#search
		/// リバースオーダー
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>検索結果</returns>
		public SearchResult searchReverse(string keyword, long? sinceId)
		{
			return search(keyword, sinceId, null, null, DefaultPageSize, null, true);
		}

		/// <summary>
		/// 日本語の指定キーワードを含むつぶやきを検索する
		/// http://search.twitter.com/api/#search
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>検索結果</returns>
		public SearchResult searchJa(string keyword, long? sinceId)
		{
			// Sends "ja" both as lang and as locale.
			return search(keyword, sinceId, "ja", "ja", DefaultPageSize, null, false);
		}

		/// <summary>
		/// 日本語の指定キーワードを含むつぶやきを検索する
		/// http://search.twitter.com/api/#search
		/// リバースオーダー
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <returns>検索結果</returns>
		public SearchResult searchJaReverse(string keyword, long? sinceId)
		{
			return search(keyword, sinceId, "ja", "ja", DefaultPageSize, null, true);
		}

		/// <summary>
		/// 指定言語で指定キーワードを含むつぶやきを検索する
		/// http://search.twitter.com/api/#search
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="sinceId">このIDより新しいつぶやきだけ取得する（nullで全取得）</param>
		/// <param name="count">取得する件数。nullで200がMAX</param>
		/// <param name="reverseOrder">古い順に取得する場合はtrue。取得件数（count）の指定がない場合取得件数は200件</param>
		/// <returns>検索結果</returns>
		public SearchResult search(string keyword, long? sinceId, string lang, string locale, int? count, int? page, bool reverseOrder)
		{
			// Search sizes its pages with "rpp", and the since_id case asks for 100 rather than
			// the 200 used by the timelines.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			if (sinceId.HasValue)
			{
				if (reverseOrder)
				{
					pairs.Add("max_id", sinceId.ToString());
					if (count.HasValue)
						pairs.Add("rpp", count.ToString());
				}
				else
				{
					pairs.Add("since_id", sinceId.ToString());
					pairs.Add("rpp", "100");// リバース方式はMAXで取りたい
				}
			}
			else
			{
				if (count.HasValue)
					pairs.Add("rpp", count.ToString());
			}
			// page != null is the same test as page.HasValue used elsewhere.
			if (page != null)
				pairs.Add("page", page.ToString());

			if (!string.IsNullOrEmpty(lang))
				pairs.Add("lang", lang);
			if (!string.IsNullOrEmpty(locale))
				pairs.Add("locale", locale);
			// The keyword is always added last. UrlEncode in callApi escapes spaces and symbols in
			// it.
			pairs.Add("q", keyword);

			// The request is signed only when isAuthorized() returns true. On first use that check
			// may itself make a verify_credentials request.
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://search.twitter.com/search.json",
					pairs,
					isAuthorized());
			// The raw result and the requested count both go to SearchResult. No reversal or
			// trimming happens here.
			return new SearchResult(result, count);
		}

		#endregion
		#region Twitter API - Trends

		/// <summary>
		/// 今流行りのタグ的なキーワードを一覧で取得する
		/// </summary>
		/// <param name="excludeHashtags">ハッシュタグ（#）以外を対象とする場合はtrue</param>
		/// <returns>流行りのタグ</returns>
		public List<string> trends_current(bool excludeHashtags)
		{
			// "exclude=hashtags" is sent only when the flag is true; otherwise the request goes
			// out without parameters.
			Dictionary<string, string> param = new Dictionary<string, string>();
			if (excludeHashtags)
				param.Add("exclude", "hashtags");
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://search.twitter.com/trends/current.json",
					param, false);
			Dictionary<string, object> dicTrends = (Dictionary<string, object>)result["trends"];
			// Only the first entry of the "trends" object is used. Its value is an array of
			// objects whose "name" strings become the result; any further entries are ignored.
			object[] trends = (object[])dicTrends.FirstOrDefault().Value;
			List<string> results = new List<string>();
			foreach (Dictionary<string, object> dic in trends)
				results.Add(dic["name"].ToString());
			return results;
		}
		#endregion

		#region Twitter API - friendships

		/// <summary>
		/// 指定ユーザのフレンドリストから、すべてのユーザーを取得する
		/// http://dev.twitter.com/doc/get/statuses/friends
		/// なお、取得はベストエフォートなため、大量取得には向いていない。
		///	10ユーザ単位でやる必要がありそう？
		///	http://apiwiki.twitter.com/Search-API-Documentation >> Rest API List
		/// </summary>
		/// <param name="id">取得するユーザをIDもしくはScreen Nameで指定します。</param>
		/// <returns>フレンドのリスト</returns>
		public List<User> statuses_friends(string id)
		{
			// Starts at cursor "-1" and follows next_cursor until "0". All "users" arrays are
			// gathered first, then each element is converted to a User.
			string cursor = "-1";
			List<object> friends = new List<object>();
			while (cursor != "0")
			{
				Dictionary<string, object> json = statuses_friends(id, cursor);
				friends.AddRange((object[])json["users"]);
				cursor = json["next_cursor"].ToString();
			}
			List<User> users = new List<User>();
			foreach (Dictionary<string, object> dic in friends)
				users.Add(new User(dic));
			return users;
		}

		/// <summary>
		/// 指定ユーザのフレンドリストを、取得する
		/// http://dev.twitter.com/doc/get/statuses/friends
		/// なお、取得はベストエフォートなため、大量取得には向いていない
		/// </summary>
		/// <param name="id">取得するユーザをIDもしくはScreen Nameで指定します</param>
		/// <param name="cursor">取得カーソル</param>
		/// <returns>フレンドのリスト</returns>
		public Dictionary<string, object> statuses_friends(string id, string cursor)
		{
			// Unlike most methods here, the id travels as a query parameter next to the cursor
			// rather than in the path.
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			pairs.Add("cursor", cursor);
			pairs.Add("id", id);
			Dictionary<string, object> result = (Dictionary<string, object>)
				callApi(OAuth.Methods.GET,
					"https://api.twitter.com/1/statuses/friends.json",
					pairs);
			return result;
		}
		#endregion
	}
}
