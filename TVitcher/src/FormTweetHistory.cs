using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TVitcher
{
  /// <summary>
  /// Lists the tweets as the core plays them, newest first. Closing only hides the window until
  /// CanClose is set, and its bounds and visibility are kept in the config, which FormMain reads
  /// in Load and Config.save writes.
  /// </summary>
  public partial class FormTweetHistory : Form
  {
    public FormMain FormMain;
    public bool CanClose = false;

    public FormTweetHistory()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Subscribed to TVitcherCore.TweetChange: adds the tweet with its icon at the top.
    /// </summary>
    public void OnTweetChange(Tweet tweet)
    {
      imageListIcons.Images.Add(tweet.Thumbnail);
      ListViewItem item = new ListViewItem(new string[] { tweet.ScreenName, tweet.Text, tweet.CreatedAt.ToLocalTime().ToString("g") }, imageListIcons.Images.Count - 1);
      lvTweets.Items.Insert(0, item);
    }

    /// <summary>
    /// Reapplies the localized title and column texts after a language change.
    /// </summary>
    public void ResetForm()
    {
      var resources = new ComponentResourceManager(typeof(FormTweetHistory));
      Text = resources.GetString("$this.Text");
      foreach (ColumnHeader column in lvTweets.Columns)
        column.Text = resources.GetString(column.Name + ".Text");
    }

    private void FormTweetHistory_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (!CanClose)
      {
        e.Cancel = true;
        Hide();
      }
    }

    private void FormTweetHistory_BoundsChanged(object sender, EventArgs e)
    {
      if (FormMain != null && FormMain.Core != null)
        FormMain.Core.Config.HistoryFormPosition = Bounds;
    }

    /// <summary>
    /// Kept apart from the bounds: FormMain's SetBounds in Load runs while the window is still
    /// hidden, before it reads the saved visibility.
    /// </summary>
    private void FormTweetHistory_VisibleChanged(object sender, EventArgs e)
    {
      if (FormMain != null && FormMain.Core != null)
        FormMain.Core.Config.HistoryFormVisible = Visible;
    }
  }
}
