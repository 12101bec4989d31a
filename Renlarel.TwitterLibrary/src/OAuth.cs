/*
 * Signs requests with OAuth 1.0a HMAC-SHA1 and sends them through HttpWebRequest. The PIN flow
 * needs getAuthorizeUrl before getAccessToken, because the first stores the request token and
 * secret that the second signs with. getAccessToken then stores the access pair through setToken,
 * which callers can also call directly with a saved pair. callAuthorizedRequest signs with that
 * pair and, like callRequest, goes through send. sign and send both pass the address through
 * route, so the signature base string names the same host the request reaches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace Renlarel.TwitterLibrary
{
	/// <summary>
	/// OAuth 1.0a（HMAC-SHA1）認証処理
	/// 環境変数 RENLAREL_TWITTER_BASE_URL が設定されていれば、すべてのリクエストをそのベースアドレスへ向ける
	/// </summary>
	public class OAuth
	{
		/// <summary>HTTPメソッド</summary>
		public enum Methods { GET, POST }

		/// <summary>接続先を差し替える環境変数名</summary>
		public const string BaseUrlVariable = "RENLAREL_TWITTER_BASE_URL";

		private const string RequestTokenUrl = "https://api.twitter.com/oauth/request_token";
		private const string AuthorizeUrl = "https://api.twitter.com/oauth/authorize";
		private const string AccessTokenUrl = "https://api.twitter.com/oauth/access_token";

		private string consumerKey;
		private string consumerSecret;
		private string requestToken;
		private string requestTokenSecret;
		private string token;
		private string tokenSecret;

		/// <summary>アクセストークン</summary>
		public string Token
		{
			get { return token; }
		}

		/// <summary>アクセストークンのシークレット</summary>
		public string TokenSecret
		{
			get { return tokenSecret; }
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public OAuth(string consumerKey, string consumerSecret)
		{
			this.consumerKey = consumerKey;
			this.consumerSecret = consumerSecret;
		}

		#region 認証

		/// <summary>
		/// リクエストトークンを取得し、PIN-Codeの確認用URLを返す
		/// </summary>
		public string getAuthorizeUrl()
		{
			// Signed with no token, so the HMAC key is the encoded consumer secret plus a trailing
			// '&'; a reply lacking oauth_token or oauth_token_secret throws KeyNotFoundException.
			string result = send(Methods.POST, RequestTokenUrl, "",
				sign(Methods.POST, RequestTokenUrl, "", null, "", new Dictionary<string, string> { { "oauth_callback", "oob" } }));
			Dictionary<string, string> pairs = parse(result);
			requestToken = pairs["oauth_token"];
			requestTokenSecret = pairs["oauth_token_secret"];
			return route(AuthorizeUrl) + "?oauth_token=" + encode(requestToken);
		}

		/// <summary>
		/// PIN-Codeをverifierとしてアクセストークンと交換する
		/// </summary>
		/// <param name="pin">PIN-Code</param>
		public void getAccessToken(string pin)
		{
			string result = send(Methods.POST, AccessTokenUrl, "",
				sign(Methods.POST, AccessTokenUrl, "", requestToken, requestTokenSecret, new Dictionary<string, string> { { "oauth_verifier", pin } }));
			Dictionary<string, string> pairs = parse(result);
			setToken(pairs["oauth_token"], pairs["oauth_token_secret"]);
		}

		/// <summary>
		/// アクセストークンを設定する
		/// </summary>
		public void setToken(string token, string tokenSecret)
		{
			this.token = token;
			this.tokenSecret = tokenSecret;
		}

		/// <summary>
		/// トークンを破棄する
		/// </summary>
		public void reset()
		{
			token = null;
			tokenSecret = null;
			requestToken = null;
			requestTokenSecret = null;
		}

		#endregion
		#region リクエスト

		/// <summary>
		/// 署名付きでリクエストする（GETはURLのクエリ、POSTはcontentが署名に含まれる）
		/// </summary>
		/// <returns>レスポンスの文字列</returns>
		public string callAuthorizedRequest(Methods method, string url, string content)
		{
			return send(method, url, content, sign(method, url, content, token, tokenSecret, null));
		}

		/// <summary>
		/// 署名なしでリクエストする
		/// </summary>
		/// <returns>レスポンスの文字列</returns>
		public string callRequest(Methods method, string url, string content)
		{
			return send(method, url, content, null);
		}

		/// <summary>
		/// 設定があれば接続先のスキームとホストを差し替える
		/// </summary>
		protected string route(string url)
		{
			string baseUrl = Environment.GetEnvironmentVariable(BaseUrlVariable);
			if (string.IsNullOrEmpty(baseUrl)) return url;
			Uri uri = new Uri(url);
			// A trailing '/' on the variable is trimmed and the original path and query, such as
			// /oauth/request_token, are appended, so scheme, host and port all come from the
			// variable.
			return baseUrl.TrimEnd('/') + uri.PathAndQuery;
		}

		/// <summary>
		/// リクエストを送信してレスポンスを返す
		/// </summary>
		protected string send(Methods method, string url, string content, string authorization)
		{
			HttpWebRequest request = (HttpWebRequest)WebRequest.Create(route(url));
			request.Method = method.ToString();
			if (authorization != null)
				request.Headers[HttpRequestHeader.Authorization] = authorization;
			if (method == Methods.POST)
			{
				// POST always writes a form body; null or empty content gives Content-Length 0.
				byte[] body = Encoding.UTF8.GetBytes(content ?? "");
				request.ContentType = "application/x-www-form-urlencoded";
				request.ContentLength = body.Length;
				using (Stream stream = request.GetRequestStream())
					stream.Write(body, 0, body.Length);
			}
			// GetResponse throws WebException for error status codes, so failures reach callers as
			// exceptions rather than as response text.
			using (WebResponse response = request.GetResponse())
			using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
				return reader.ReadToEnd();
		}

		/// <summary>
		/// Authorizationヘッダを作る
		/// </summary>
		protected string sign(Methods method, string url, string content, string token, string tokenSecret, Dictionary<string, string> extra)
		{
			Uri uri = new Uri(route(url));
			Dictionary<string, string> oauthParams = new Dictionary<string, string>();
			oauthParams.Add("oauth_consumer_key", consumerKey);
			oauthParams.Add("oauth_nonce", Guid.NewGuid().ToString("N"));
			oauthParams.Add("oauth_signature_method", "HMAC-SHA1");
			oauthParams.Add("oauth_timestamp", ((long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds).ToString());
			oauthParams.Add("oauth_version", "1.0");
			if (!string.IsNullOrEmpty(token))
				oauthParams.Add("oauth_token", token);
			if (extra != null)
				foreach (KeyValuePair<string, string> pair in extra)
					oauthParams.Add(pair.Key, pair.Value);

			// 署名対象のパラメータ：OAuthパラメータ＋クエリ＋フォーム
			List<KeyValuePair<string, string>> all = oauthParams.ToList();
			// Query and form pairs are decoded by parse and re-encoded below, so they enter the
			// signature in the same percent-encoded form as the OAuth pairs.
			all.AddRange(parse(uri.Query.TrimStart('?')));
			if (method == Methods.POST)
				all.AddRange(parse(content));
			// Pairs are joined as encoded key=value strings and sorted ordinally as whole strings,
			// e.g. oauth_nonce=... before oauth_signature_method=....
			string normalized = string.Join("&", all
				.Select(p => encode(p.Key) + "=" + encode(p.Value))
				.OrderBy(s => s, StringComparer.Ordinal));
			string baseString = method.ToString() + "&" + encode(uri.GetLeftPart(UriPartial.Path)) + "&" + encode(normalized);
			// The key joins the encoded consumer secret and token secret with '&'. oauth_signature
			// is added only after hashing, so it is left out of its own base string but does
			// appear in the header.
			string key = encode(consumerSecret) + "&" + encode(tokenSecret ?? "");
			using (HMACSHA1 hmac = new HMACSHA1(Encoding.ASCII.GetBytes(key)))
				oauthParams.Add("oauth_signature", Convert.ToBase64String(hmac.ComputeHash(Encoding.ASCII.GetBytes(baseString))));

			// Only the OAuth and extra pairs go into the header; query and form pairs are signed
			// but travel in the address or body.
			return "OAuth " + string.Join(", ", oauthParams.Select(p => encode(p.Key) + "=\"" + encode(p.Value) + "\""));
		}

		/// <summary>
		/// a=b&amp;c=d 形式の文字列をデコードして分解する
		/// </summary>
		protected static Dictionary<string, string> parse(string text)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			// Null or empty text gives an empty dictionary. A part without '=' maps to an empty
			// value, a repeated name keeps the last value, and UrlDecode turns '+' into a space.
			foreach (string part in (text ?? "").Split(new char[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
			{
				int index = part.IndexOf('=');
				string name = index < 0 ? part : part.Substring(0, index);
				string value = index < 0 ? "" : part.Substring(index + 1);
				pairs[HttpUtility.UrlDecode(name)] = HttpUtility.UrlDecode(value);
			}
			return pairs;
		}

		/// <summary>
		/// RFC 3986のパーセントエンコード
		/// </summary>
		protected static string encode(string text)
		{
			StringBuilder result = new StringBuilder();
			// Works on UTF-8 bytes and keeps only ASCII letters, digits and -._~ as they are; e.g.
			// "a b" becomes a%20b and é becomes %C3%A9, with uppercase hex.
			foreach (byte b in Encoding.UTF8.GetBytes(text ?? ""))
			{
				char c = (char)b;
				if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '.' || c == '_' || c == '~')
					result.Append(c);
				else
					result.Append('%').Append(b.ToString("X2"));
			}
			return result.ToString();
		}

		#endregion
	}
}
