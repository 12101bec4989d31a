/*
 * Reads one filter description XML file into public fields. The icon path is resolved against the
 * file's own folder, and the two optional elements get defaults when absent.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Resources;
using System.Xml;

namespace TVitcher
{
	public class FILItem
	{
		public string FileName;
		public string Name;
		public string Icon;
		public string Caption;
		public string EnglishCaption;
		public int NumOfChars;
		public bool useKeywordFilter;

		/// <summary>
		/// The name, caption, icon and staging/numofchar elements are required. A missing one makes
		/// SelectSingleNode return null and the constructor throw, and so does a non-numeric char
		/// count.
		/// </summary>
		public FILItem(String filename)
		{
			FileInfo fi = new FileInfo(filename);
			if (!fi.Exists)
			{
				throw new System.Exception("FIL not found: " + filename);
			}
			FileName = filename;
			XmlDocument doc = new XmlDocument();
			doc.Load(FileName);
			Name = doc.SelectSingleNode("/filDescription/name").InnerText;
			Caption = doc.SelectSingleNode("/filDescription/caption").InnerText;
			try
			{
				EnglishCaption = doc.SelectSingleNode("/filDescription/caption_en").InnerText;
			}
			catch
			{
				EnglishCaption = Caption;
			}
			Icon = fi.Directory + "\\" + doc.SelectSingleNode("/filDescription/icon").InnerText;
			NumOfChars = int.Parse(doc.SelectSingleNode("/filDescription/staging/numofchar").InnerText);
			try
			{
				string useKeywordFilter = doc.SelectSingleNode("/filDescription/keyword_switch").InnerText;
				// The value is trimmed and lower-cased before the match, so " ON " enables the
				// filter; any other value disables it.
				this.useKeywordFilter = (useKeywordFilter.Trim().ToLower() == "on" ? true : false);
			}
			catch
			{
				this.useKeywordFilter = false;
			}
		}
	}
}
