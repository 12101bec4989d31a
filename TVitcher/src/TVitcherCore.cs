/*
 * Runs a timer loop that fetches tweets for the selected timeline and turns them into scripts for
 * a T2V player drawing on the given control. User actions such as mode change, next, rewind, post
 * and undo append script text to nextTvml, which the 66 ms timer flushes to the player before
 * anything else. Once playback has ended, a tick polls the Twitter client if waitTill has passed,
 * hands the next unread tweet from TweetStore to the scenario generator and raises TweetChange.
 * ChangeStage builds the scenario generator, and it must exist before any method that appends its
 * scripts runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;

using Renlarel.TwitterLibrary;
using T2VCore;

namespace TVitcher{
	public class TVitcherCore{
		//クエリ等を保持
		public Config Config;

		//TwitterClientを保持
		public TwitterClient TwitterClient;

		//T2VPlayer
		public T2VCore.Player T2VPlayer;

		// シナリオジェネレータ
		public ScenarioInterface ScenarioCreator;

		//タイマー
		System.Windows.Forms.Timer timer;
		/// <summary>
		/// Set while onTimer does its polling and playback work and cleared at its end; a tick that
		/// finds it set returns at once.
		/// </summary>
		bool timerEventHandling;

		//TVMLのストア
		string nextTvml = "";

		//ツイートのストア
		TweetStore TweetStore;

		//モード変化フラグ
		bool modeChanged = false;

		//表示中のモード
		public TimelineModes CurrentMode = TimelineModes.Home;

		//最後にツイートを呼んだ時間
		DateTime lastTweetTalked = DateTime.Now;

		//次回の投稿を調べる時間
		DateTime waitTill = DateTime.Now;

		//今ツイートを待合ってるメッセージが表示されてるかどうか
		bool waitMessageShowed = false;

		//検索ワード
		public string SearchWord;

		//ターゲットとなるユーザ名
		public string TargetUserName;

		//リストのURLをかいつまんだもの
		public string TargetListId;

		// イベント

		public delegate void TweetChangeHandler(Tweet tweet);
		public event TweetChangeHandler TweetChange;

		protected virtual void OnTweetChange(Tweet tweet) {
			if (TweetChange != null) {
				TweetChange(tweet);
			}
		}

		//TVitcherCoreのコンストラクタ
		//Config、表示面コントロールを指定して生成
		public TVitcherCore(Config aconfig,Control panelView){
			this.Config = aconfig;
			this.TwitterClient = new TwitterClient(Config.ConsumerKey, Config.ConsumerSecret);
			this.TwitterClient.DefaultPageSize = this.Config.CountPerPage;
			//トークンが指定されていたら認証処理
			if (!String.IsNullOrEmpty(Config.Token) && !String.IsNullOrEmpty(Config.TokenSecret)) {
				// A failed login with the stored token is ignored; the isAuthorized check further
				// down then picks the starting mode.
				try{
					this.TwitterClient.login(Config.Token, Config.TokenSecret);
				} catch{
				}
			}
			this.TweetStore = new TweetStore();

			//T2VPlayer生成
			this.T2VPlayer = new T2VCore.Player(panelView);
			//Interval(フレームレート反映)
			this.T2VPlayer.Interval = 1000 / this.Config.FPS;
			//検索パスにカレントのDatafilesを追加しておく
			this.T2VPlayer.SearchPaths.Add(Path.GetDirectoryName(Application.ExecutablePath) + "\\Datafiles");
			this.T2VPlayer.SetVolume(this.Config.Volume);

			//ステージ処理はこれに丸投げ
			this.ChangeStage();

			//タイマー生成
			this.timer = new System.Windows.Forms.Timer();
			this.timer.Tick += new EventHandler(this.onTimer);
			// 66 ms gives about 15 ticks a second; setInterval can change this later.
			this.timer.Interval = 66;

			//ごめん初見さんお気に入りとかなくて・・・
			if (this.TwitterClient.isAuthorized()) {
				// ChangeStage has already created ScenarioCreator, which changeMode needs. Because
				// CurrentMode starts as Home, this call returns at the same-mode check without
				// queueing a script or setting modeChanged. It still moves waitTill into the past,
				// so the first tick polls.
				this.changeMode(TimelineModes.Home, null);
			} else {
				if (this.Config.LanguageMode == LanguageModes.Japanese) {
					// Without authorization a fixed user timeline is shown, picked by the
					// configured language.
					this.changeMode(TimelineModes.User, "TVitcher");
				} else {
					this.changeMode(TimelineModes.User, "TVitcher_en");
				}
			}
			// Discards any mode-change script queued above, so startup shows only the stage's Init
			// playback.
			this.nextTvml = "";

			//準備もあらかた整ったんでタイマー起動
			this.timer.Start();
		}

		~TVitcherCore(){
			this.T2VPlayer.Dispose();
		}

		//タイマーのインターバルを変更する
		//Config.cs設定項目とは別で利用可
		public void setInterval(int ms) {
			this.timer.Interval = ms;
		}

		public void setVolume(int volume) {
			this.T2VPlayer.SetVolume(volume);

			this.Config.Volume = volume;
			// The volume is applied to the player and also persisted through Config.save.
			this.Config.save();
		}

		public void undoPosition() {
			if (this.T2VPlayer.IsPausing()) {
				this.T2VPlayer.Play();
			}
			// Current playback is resumed and run to its end first, so the undo script queued next
			// starts from a finished state.
			ForwardTillEnd();
			nextTvml += ScenarioCreator.UndoPosition();
		}

		// モードを変更する
		public void changeMode(TimelineModes mode,string param){
			// Setting waitTill one polling interval in the past makes the next tick's DateTime.Now
			// > waitTill test pass, so the new timeline is fetched at once. This step and the
			// resume below happen even when the call turns out to change nothing.
			this.waitTill = DateTime.Now.AddSeconds(this.Config.PollingInterval * -1);

			// 一時停止時は再生を開始する
			if (this.T2VPlayer.IsPausing()) {
				this.T2VPlayer.Play();
			}

			// 同じモードならなにもしない
			if (mode == this.CurrentMode){
				// Home and DirectMessage take no parameter, so reselecting them does nothing.
				// User, Search and List count as unchanged only when param equals the current
				// target.
				switch (mode){
					case TimelineModes.Home:
						return;
					case TimelineModes.User:
						if (this.TargetUserName == param) return;
						break;
					case TimelineModes.DirectMessage:
						return;
					case TimelineModes.Search:
						if (this.SearchWord == param) return;
						break;
					case TimelineModes.List:
						if (this.TargetListId == param) return;
						break;
				}
			}

			//フラグ成立
			this.CurrentMode = mode;
			// modeChanged makes the next UpdateTweetStore fetch without a since id. All three
			// targets are cleared so that only the one for the new mode stays set.
			this.modeChanged = true;
			this.TargetUserName = null;
			this.SearchWord = null;
			this.TargetListId = null;
			
			// モードによって変化
			switch (mode){
				case TimelineModes.Home:
					//ホームの場合
					nextTvml += ScenarioCreator.ModeChange("home",null);
					break;
				case TimelineModes.User:
					//ユーザの場合
					this.TargetUserName = param;
					nextTvml += ScenarioCreator.ModeChange("user",param);
					break;
				case TimelineModes.DirectMessage:
					//ダイレクトメッセージの場合
					nextTvml += ScenarioCreator.ModeChange("direct",null);
					break;
				case TimelineModes.Search:
					//検索結果の場合
					this.SearchWord = param;
					nextTvml += ScenarioCreator.ModeChange("search", param);
					break;
				case TimelineModes.List:
					//リストの場合
					this.TargetListId = param;
					nextTvml += ScenarioCreator.ModeChange("list", param);
					break;
			}

			//テレビがすぐ切れないよーにする(切れると事態がなかなか変化しない)
			this.ForwardTillEnd();

			//ツイートストア掃除
			this.TweetStore.Clear();
		}

		// メッセージをポストする
		// 成功するとtrueを返してフリップ表示を起動する
		public bool PostMessage(string message){
			try{
				this.TwitterClient.tweet(message);
				// The confirmation script is queued only after tweet returns; any exception from
				// tweet returns false with nothing queued.
				this.nextTvml += this.ScenarioCreator.Message(texts.message_post);
				return true;
			}catch{
				return false;
			}
		}

		//再生
		//これだけ直に呼ぶ特殊メソッド
		public void Play(){
			this.T2VPlayer.Play();
		}

		//一時停止
		//これだけ直に呼ぶ特殊メソッド
		public void Pause(){
			this.T2VPlayer.Pause();
		}

		//一つ次に
		public void Next() {
			this.nextTvml += this.ScenarioCreator.Next();
			// Queues the scenario's transition, then fetches tweets newer than the store's LastId.
			long? id = this.TweetStore.LastId;
			this.updateTweets(id, false);
		}

		//一つ前に
		public void Rewind() {
			this.nextTvml += this.ScenarioCreator.Rewind();
			// Inside the store, rewinding only moves CurrentIndex back. At index 0 it instead
			// fetches in reverse from FirstId, asking for one extra item as updateTweets
			// describes.
			if (this.TweetStore.CurrentIndex > 0){
				this.TweetStore.Rewind();
				return;
			}

			long? id = this.TweetStore.FirstId;
			updateTweets(id, true);
		}

		//早送り
		public void Forward() {
			this.T2VPlayer.Forward();
		}

		//全論後回し
		public void ForwardTillEnd(){
			if (!this.T2VPlayer.IsPlaying()) return;
			// Forward is called until DidPlayEnd reports true; when the player is not playing,
			// nothing is skipped.
			while (!this.T2VPlayer.DidPlayEnd()){
				this.T2VPlayer.Forward();
			}
		}

		// トークンを保存する
		// 認証完了メッセージのOKボタンを押した時に発動
		public void SaveToken(){
			this.Config.Token = this.TwitterClient.ClientToken;
			this.Config.TokenSecret = this.TwitterClient.ClientTokenSecret;
			this.Config.save();
		}

		// 場所の切り替え
		public void ChangeStage(){
			if (this.T2VPlayer.IsPausing()) {
				this.T2VPlayer.Play();
			}

			this.ForwardTillEnd();
			// After the old playback is finished and reset, the scenario is rebuilt. A FIL
			// registered under the configured stage name drives ScenarioFILBase; otherwise
			// default.fil in FilterDir is used with ScenarioVariousPlaces.
			this.T2VPlayer.Reset();

			//filを探索して、あれば使う
			if (this.Config.FILs.exists(this.Config.Stage)) {
				FILItem current_fil = this.Config.FILs.Name2FIL(this.Config.Stage);
				this.ScenarioCreator = new ScenarioFILBase(this.Config, this.T2VPlayer,current_fil.FileName);
			}else {
				//無ければFilter/default.filを使う
				string defFil = FILList.FilterDir() + "\\default.fil";
				this.ScenarioCreator = new ScenarioVariousPlaces(this.Config, this.T2VPlayer, defFil);
			}
			
			// The new scenario's Init script is played behind a reset() call. waitMessageShowed is
			// cleared so the no-tweet message can appear again on the new stage.
			this.T2VPlayer.PlayFromScript("reset()" + Environment.NewLine + ScenarioCreator.Init());
			this.waitMessageShowed = false;
		}

		//タイマーイベント
		private void onTimer(Object myObject, EventArgs myEventArgs) {
			// 一時停止中はなにもしない
			if (this.T2VPlayer.IsPausing()) return;

			//イベント発火中なら無視する
			if (this.timerEventHandling) return;

			//TVMLが入ってたら吐き出す
			if (!String.IsNullOrEmpty(this.nextTvml)){
				// A pending script always takes the whole tick: current playback is skipped to its
				// end and the script plays. Polling waits for a later tick after that script
				// finishes.
				this.ForwardTillEnd(); 
				this.T2VPlayer.PlayFromScript(this.nextTvml);
				this.nextTvml = "";
				return;
			}

			//テレビが終わってなかったらイベントもクソもねぇ
			if (!this.T2VPlayer.DidPlayEnd()) return;

			//多重発火を防ぐためにフラグを立てる
			this.timerEventHandling = true;

			//waitTillを過ぎていたら更新確認する
			if (DateTime.Now > this.waitTill){
				// Polling happens only after playback has ended and waitTill has passed;
				// updateTweets then pushes waitTill a full interval ahead.
				UpdateTweetStore();
			}

			//まだ読んでないツイートが存在するか？
			if (this.TweetStore.hasNextTweet()){
				//未読ツイートがある

				//次のツイートを受け取る
				Tweet nextTweet = this.TweetStore.GetNextTweet();
				// TweetChange is raised before the tweet is spoken, so subscribers see it as its
				// playback starts.
				this.OnTweetChange(nextTweet);

				//最小化機能ONだったらなにがあろうかのし上がらせてく
				if (this.Config.AutoMinimize > 0){
					for (int i = 0; i < Application.OpenForms.Count; i++){
						Form f = Application.OpenForms[i];
						// With auto-minimize on, each spoken tweet restores the form named
						// FormMain.
						if (f.Name == "FormMain") f.WindowState = FormWindowState.Normal;
					}
				}

				//テレビに流しまくる
				this.T2VPlayer.PlayFromScript(ScenarioCreator.TalkRandom(nextTweet));

				//ツイート読んですぐにまた終わんの味気ないじゃん?
				this.lastTweetTalked = DateTime.Now;

				//「ツイート来ないよ」メッセージ表示済みフラグOFF
				this.waitMessageShowed = false;
			}else{
				//NoTweetはあとで追加
				if (!this.waitMessageShowed) {
					// The no-tweet script is queued once per quiet spell and plays on a following
					// tick through the nextTvml branch. waitMessageShowed resets when a tweet is
					// spoken or the stage changes.
					this.nextTvml += this.ScenarioCreator.NoTweet();
					this.waitMessageShowed = true;
				}

				//最小化設定入っていたら最小化するぞ最小化
				if (this.Config.AutoMinimize > 0 && this.lastTweetTalked.AddMinutes(this.Config.AutoMinimize) < DateTime.Now){
					// With AutoMinimize 5, FormMain is minimized and every other open form is
					// hidden five minutes after the last spoken tweet. Resetting lastTweetTalked
					// makes the next minimize wait another five minutes.
					for (int i = 0; i < Application.OpenForms.Count;i++ ){
						Form f = Application.OpenForms[i];
						if (f.Name == "FormMain") {
							f.WindowState = FormWindowState.Minimized;
						}else {
							f.Hide();
						}
						this.lastTweetTalked = DateTime.Now;
					}
				}
			}

			//多重ヒット防止フラグ落面
			this.timerEventHandling = false;
		}

		//滞留したツイートを探索
		private void UpdateTweetStore(){
			//IndexがCountに到達していたら処理しない
			if (this.TweetStore.hasNextTweet()) return;

			//アップデートをかけるときに使用する
			long? since_id = null;

			//情報の更新直後はしないでおく
			if (!this.modeChanged && !this.TweetStore.hasNextTweet()){
				// since_id stays null right after a mode change or while the store holds no id, so
				// a full page is fetched. Otherwise only tweets newer than LastId are requested.
				if (this.TweetStore.LastId != null){
					since_id = this.TweetStore.LastId;
				}
			}

			//ツイートの更新を行う
			this.updateTweets(since_id,false);
		}

		// ツイートを更新する
		// 結果はTweetStoreに格納される
		private void updateTweets(long? sinceId,bool reverseOrder){
			//ツイートの取得件数を再設定
			this.TwitterClient.DefaultPageSize = this.Config.CountPerPage;

			// DefaultPageSize is reset above on every call, so the enlarged size set here lasts
			// for one fetch only. A reverse fetch from a known id asks for one more than
			// CountPerPage and drops the list's final element. For example, 20 becomes 21
			// requested and 20 kept. Without a since id the normal size is used.
			if (sinceId != null){
				//reverseOrderのと土は1個多く取得してRemoveAtして上げる
				if (reverseOrder){
					//sinceIdがあるときのみに例外設定する
					//ないと永遠に追加できないから困る
					this.TwitterClient.DefaultPageSize = this.Config.CountPerPage + 1;
				}
			}
			
			//更新が入ったら更新終了までタイマーでの投稿取得時刻更新を滞らせる
			try{
				switch (this.CurrentMode){
					case TimelineModes.Home:
						List<Status> statuses;
						if (reverseOrder){
							statuses = this.TwitterClient.homeTimelineReverse(sinceId);
							if (sinceId != null){
								if (statuses.Count > 0) statuses.RemoveAt(statuses.Count - 1);
							}
						}else {
							statuses = this.TwitterClient.homeTimeline(sinceId);
						}
						this.TweetStore.Update(statuses);
						break;
					case TimelineModes.User:
						if (reverseOrder){
							statuses = this.TwitterClient.userTimelineReverse(this.TargetUserName, sinceId);
							if (sinceId != null){
								if (statuses.Count > 0) statuses.RemoveAt(statuses.Count - 1);
							}
						}else {
							statuses = this.TwitterClient.userTimeline(this.TargetUserName, sinceId);
						}
						this.TweetStore.Update(statuses);
						break;
					case TimelineModes.DirectMessage:
						List<DirectMessage> messages;
						if (reverseOrder){
							messages = this.TwitterClient.directMessagesReverse(sinceId);
							if (sinceId != null){
								if (messages.Count > 0) messages.RemoveAt(messages.Count - 1);
							}
						}else {
							messages = this.TwitterClient.directMessages(sinceId);
						}
						this.TweetStore.Update(messages);
						break;
					case TimelineModes.Search:
						SearchResult searchResult;
						if (reverseOrder){
							searchResult = this.TwitterClient.searchReverse(this.SearchWord, this.Config.SearchJapaneseOnly, sinceId);
							if (sinceId != null){
								if (searchResult.Items.Count > 0) searchResult.Items.RemoveAt(searchResult.Items.Count - 1);
							}
						}else {
							searchResult = this.TwitterClient.search(this.SearchWord, this.Config.SearchJapaneseOnly, sinceId);
						}
						this.TweetStore.Update(searchResult);
						break;
					case TimelineModes.List:
						//ターゲットリストの指定
						string listOwner = this.TwitterClient.CurrentUser.ScreenName;
						string listId = this.TargetListId;

						//ターゲットリストが完全なURLで指定されている場合オーナー名とリストIDに分解
						Match urlMatch = Regex.Match(this.TargetListId, @"@([\w_]+)/([\w_\-]+)");
						// A target such as "@owner/friends" splits into owner "owner" and list
						// "friends". A value that does not match is used as the list id under the
						// current user's screen name.
						if (urlMatch.Success) {
							listOwner = urlMatch.Groups[1].Value;
							listId = urlMatch.Groups[2].Value;
						}

						//リストツイート取得
						if (reverseOrder) {
							statuses = this.TwitterClient.listTimelineReverse(listOwner, listId, sinceId);
							if (sinceId != null){
								if (statuses.Count > 0) statuses.RemoveAt(statuses.Count - 1);
							}
						} else {
							statuses = this.TwitterClient.listTimeline(listOwner, listId, sinceId);
						}
						this.TweetStore.Update(statuses);
						break;
					// An unknown mode throws, and the catch below swallows it. Nothing is stored,
					// though waitTill still advances.
					default:
						//謎モードで何かしら開始してたら積んでた
						throw new Exception();
				}

				//読み込まれたツイートが0件
				if (!this.TweetStore.hasNextTweet()) {
					//NoTweetはあとで追加
					nextTvml += this.ScenarioCreator.NoTweet();
				}
				// Cleared only after a successful update, so a failed first fetch after a mode
				// change is retried without a since id.
				this.modeChanged = false;
			}catch{
				//滞留ツイートの取得や履歴投稿総ちに失敗したら無視する
			}finally{
				// Runs on success and failure alike, so a failing client is retried once per
				// PollingInterval instead of on every tick; for example, 60 gives one attempt a
				// minute.
				this.waitTill = DateTime.Now.AddSeconds(this.Config.PollingInterval);
			}
		}
	}
}
