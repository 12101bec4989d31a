/*
 * Wraps a timeline status, a search item or a direct message into one read-only shape with id,
 * text, time, sender name and avatar URL. The avatar image is fetched on first use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Renlarel.TwitterLibrary;

namespace TVitcher{
	public class Tweet{
		private long id;
		private string text;
		private DateTime created_at;
		private string screen_name;
		private Uri thumbnail_url;
		private Bitmap thumbnail;

		public Tweet(Status status) {
			this.id = status.Id;
			this.text = status.Text;
			this.created_at = status.CreatedAt;
			this.screen_name = status.User.ScreenName;
			this.thumbnail_url = status.User.ProfileImageUrl;
		}

		public Tweet(SearchResult.Item item) {
			this.id = item.Id;
			this.text = item.Text;
			this.created_at = item.CreatedAt;
			this.screen_name = item.FromUser;
			this.thumbnail_url = item.ProfileImageUrl;
		}

		public Tweet(DirectMessage message) {
			this.id = message.Id;
			this.text = message.Text;
			this.created_at = message.CreatedAt;
			this.screen_name = message.Sender.ScreenName;
			this.thumbnail_url = message.Sender.ProfileImageUrl;
		}

		public long Id {
			get { return this.id; }
		}

		public string Text {
			// Line breaks become spaces on every read, so "a\r\nb" comes back with two spaces
			// between a and b; the stored text keeps them.
			get { return this.text.Replace('\r',' ').Replace('\n',' '); }
		}

		public DateTime CreatedAt {
			get { return this.created_at; }
		}

		public string ScreenName {
			get { return this.screen_name; }
		}

		public Uri ThumbnailUrl {
			get { return this.thumbnail_url; }
		}

		public Bitmap Thumbnail {
			get{
				// The first read downloads and caches the image. Any exception caches a blank
				// 32×32 bitmap instead, so later reads neither retry nor throw.
				if (this.thumbnail == null){
					try{
						this.thumbnail = this.ThumbnailUrl.toBitmap();
					}catch{
						this.thumbnail = new Bitmap(32, 32);
					}
				}
				return this.thumbnail;
			}
		}
	}
}
