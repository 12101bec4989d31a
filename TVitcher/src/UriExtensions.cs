/*
 * Downloads a URI's whole body into memory and decodes it as a Bitmap image.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;

namespace TVitcher
{
	public static class UriExtensions
	{
		//画像をダウンロードしてBitmapにする
		public static Bitmap toBitmap(this Uri uri)
		{
			using (WebClient client = new WebClient())
			using (MemoryStream stream = new MemoryStream(client.DownloadData(uri)))
			{
				return new Bitmap(stream);
			}
		}
	}
}
