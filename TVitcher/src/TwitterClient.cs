using System;
using System.Collections.Generic;
using Renlarel.TwitterLibrary;

namespace TVitcher
{
	/// <summary>
	/// Twitterクライアント
	/// </summary>
	public class TwitterClient
	{
		Client client; // Twitterライブラリクライアント

		DateTime apiAccessSince = DateTime.Now; // API制限カウントの開始時刻
		int apiAccessCounter = 0; // API制限カウント
		int apiAccessLimitPerHour = 200; // 時間あたりAPI制限回数

		/// <summary>
		/// Twitterライブラリクライアントプロパティ
		/// </summary>
		public Renlarel.TwitterLibrary.Client Client { get { return client; } }

		/// <summary>
		/// API制限カウントの開始時刻プロパティ
		/// </summary>
		public DateTime ApiAccessSince { get { return apiAccessSince; } }

		/// <summary>
		/// API制限カウントプロパティ
		/// </summary>
		public int ApiAccessCounter { get { return apiAccessCounter; } }

		/// <summary>
		/// ページサイズ
		/// </summary>
		/// <returns>ページサイズ</returns>
		public int DefaultPageSize { get { return client.DefaultPageSize; } set { client.DefaultPageSize = value; } }

		/// <summary>
		/// APIアクセス可能か判定
		/// </summary>
		/// <returns>APIアクセス可能か</returns>
		private bool canApiAccess()
		{
			// 1時間以上経過したら、カウンタをリセット
			if (DateTime.Now.AddHours(-1) > apiAccessSince)
			{
				apiAccessSince = DateTime.Now;
				apiAccessCounter = 0;
				return true;
			}
			else
			{
				// 待ち時間あり
				if (apiAccessCounter >= apiAccessLimitPerHour)
				{
					return false;
				}
				return true;
			}
		}

		/// <summary>
		/// APIアクセス
		/// </summary>
		/// <returns>結果</returns>
		private bool accessApi()
		{
			if (!canApiAccess())
			{
				return false;
			}
			apiAccessCounter++;
			return true;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="consumerKey">コンシューマキー</param>
		/// <param name="consumerSecret">コンシューマシークレット</param>
		public TwitterClient(string consumerKey, string consumerSecret)
		{
			// Twitterライブラリクライアント生成
			client = new Client(consumerKey, consumerSecret);
		}

		/// <summary>
		/// トークン取得
		/// </summary>
		/// <returns>トークン</returns>
		public string ClientToken { get { return client.Oauth.Token; } }

		/// <summary>
		/// トークンシークレット取得
		/// </summary>
		/// <returns>トークンシークレット</returns>
		public string ClientTokenSecret { get { return client.Oauth.TokenSecret; } }

		/// <summary>
		/// 認証されたユーザ取得
		/// </summary>
		/// <returns>ユーザ</returns>
		public User CurrentUser { get { return client.User; } }

		/// <summary>
		/// ログイン中か取得
		/// </summary>
		/// <returns>ログイン中か</returns>
		public bool isAuthorized()
		{
			return client.isAuthorized();
		}

		/// <summary>
		/// 認証URL取得
		/// </summary>
		/// <returns>認証URL</returns>
		public string getAuthorizeUrl()
		{
			return client.getAuthorizeUrl();
		}

		/// <summary>
		/// ログイン
		/// </summary>
		/// <param name="token">トークン</param>
		/// <param name="tokenSecret">トークンシークレット</param>
		public void login(string token, string tokenSecret)
		{
			client.Oauth.setToken(token, tokenSecret);
			if (!client.isAuthorized())
			{
				client.reset();
			}
		}

		/// <summary>
		/// ログイン
		/// </summary>
		/// <param name="PIN">PINコード</param>
		/// <returns>ログイン結果</returns>
		public bool login(string PIN)
		{
			return client.authorize(PIN);
		}

		/// <summary>
		/// ログアウト
		/// </summary>
		public void logout()
		{
			client.reset();
		}

		/// <summary>
		/// つぶやく
		/// </summary>
		/// <param name="message">つぶやくメッセージ</param>
		/// <returns>ステータス</returns>
		public Status tweet(string message)
		{
			return client.statuses_update(message);
		}

		/// <summary>
		/// ホームタイムライン取得(新ステータスから)
		/// </summary>
		/// <param name="sinceId">取得開始ステータスID</param>
		/// <returns>ステータス</returns>
		public List<Status> homeTimeline(long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.statuses_homeTimeline(sinceId);
			}
			catch
			{
				return new List<Status>();
			}
		}

		/// <summary>
		/// ホームタイムライン取得(旧ステータスから)
		/// </summary>
		/// <param name="sinceId">取得開始ステータスID</param>
		/// <returns>ステータス</returns>
		public List<Status> homeTimelineReverse(long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.statuses_homeTimelineReverse(sinceId);
			}
			catch
			{
				return new List<Status>();
			}
		}

		/// <summary>
		/// ユーザタイムライン取得(新ステータスから)
		/// </summary>
		/// <param name="id">ユーザID</param>
		/// <param name="sinceId">取得開始ステータスID</param>
		/// <returns>ステータス</returns>
		public List<Status> userTimeline(string id, long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.statuses_userTimeline(id, sinceId);
			}
			catch
			{
				return new List<Status>();
			}
		}

		/// <summary>
		/// ユーザタイムライン取得(旧ステータスから)
		/// </summary>
		/// <param name="sinceId">取得開始ステータスID</param>
		/// <returns>ステータス</returns>
		public List<Status> userTimelineReverse(string id, long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.statuses_userTimelineReverse(id, sinceId);
			}
			catch
			{
				return new List<Status>();
			}
		}

		/// <summary>
		/// リストタイムライン取得
		/// </summary>
		/// <param name="userId">ユーザID</param>
		/// <param name="listId">リストID</param>
		/// <param name="sinceId">取得開始ステータスID</param>
		/// <returns>ステータス</returns>
		public List<Status> listTimeline(string userId, string listId, long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.list_userListsStatuses(userId, listId, sinceId);
			}
			catch
			{
				return new List<Status>();
			}
		}

		/// <summary>
		/// リストタイムライン取得(旧ステータスから)
		/// </summary>
		/// <param name="userId">ユーザID</param>
		/// <param name="listId">リストID</param>
		/// <param name="sinceId">取得開始ステータスID</param>
		/// <returns>ステータス</returns>
		public List<Status> listTimelineReverse(string userId, string listId, long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.list_userListsStatusesReverse(userId, listId, sinceId);
			}
			catch
			{
				return new List<Status>();
			}
		}

		/// <summary>
		/// ダイレクトメッセージ取得(新メッセージから)
		/// </summary>
		/// <param name="sinceId">取得開始ダイレクトメッセージID</param>
		/// <returns>ダイレクトメッセージ</returns>
		public List<DirectMessage> directMessages(long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.directMessages(sinceId);
			}
			catch
			{
				return new List<DirectMessage>();
			}
		}

		/// <summary>
		/// ダイレクトメッセージ取得(旧メッセージから)
		/// </summary>
		/// <param name="sinceId">取得開始ダイレクトメッセージID</param>
		/// <returns>ダイレクトメッセージ</returns>
		public List<DirectMessage> directMessagesReverse(long? sinceId)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.directMessagesReverse(sinceId);
			}
			catch
			{
				return new List<DirectMessage>();
			}
		}

		/// <summary>
		/// リスト情報を取得します
		/// </summary>
		/// <param name="id">ユーザID</param>
		/// <returns>リスト</returns>
		public List userList(string id)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.list_userLists(id);
			}
			catch
			{
				return new List(new List<object>());
			}
		}

		/// <summary>
		/// フレンド情報を取得します
		/// </summary>
		/// <param name="id">ユーザID</param>
		/// <returns>フレンド</returns>
		public List<User> friends(string id)
		{
			try
			{
				if (!accessApi())
				{
					throw new ApiLimitException();
				}
				return client.statuses_friends(id);
			}
			catch
			{
				return new List<User>();
			}
		}

		/// <summary>
		/// ツイートを検索します
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="japaneseOnly">日本語限定か</param>
		/// <param name="sinceId">ステータスID</param>
		/// <returns>検索結果</returns>
		public SearchResult search(string keyword, bool japaneseOnly, long? sinceId)
		{
			try
			{
				if (japaneseOnly)
				{
					return client.searchJa(keyword, sinceId);
				}
				return client.search(keyword, sinceId);
			}
			catch
			{
				return new SearchResult(new Dictionary<string, object>());
			}
		}

		/// <summary>
		/// ツイートを検索します
		/// </summary>
		/// <param name="keyword">キーワード</param>
		/// <param name="japaneseOnly">日本語限定か</param>
		/// <param name="sinceId">開始ステータスID</param>
		/// <returns>検索結果</returns>
		public SearchResult searchReverse(string keyword, bool japaneseOnly, long? sinceId)
		{
			try
			{
				if (japaneseOnly)
				{
					return client.searchJaReverse(keyword, sinceId);
				}
				return client.searchReverse(keyword, sinceId);
			}
			catch
			{
				return new SearchResult(new Dictionary<string, object>());
			}
		}

		/// <summary>
		/// トレンドキーワードの取得
		/// </summary>
		/// <param name="excludeHashtags">ハッシュタグが入ったトレンドを除外するか</param>
		/// <returns>トレンドキーワードのリスト</returns>
		public List<string> trends_current(bool excludeHashtags)
		{
			try
			{
				return client.trends_current(excludeHashtags);
			}
			catch
			{
				return new List<string>();
			}
		}

		public class ApiLimitException : Exception { }
	}
}
