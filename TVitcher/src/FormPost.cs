using System;
using System.Windows.Forms;

namespace TVitcher
{
  /// <summary>
  /// The post box under the main window. FormMain positions and skins it in ChangeDesign and
  /// toggles it with btnPostBox. lblLength counts the characters left of 140 and shows
  /// texts.too_long_tweet past that; a successful post empties the box.
  /// </summary>
  public partial class FormPost : Form
  {
    public const int MaxLength = 140;

    public FormMain FormMain;

    public FormPost()
    {
      InitializeComponent();
      tbTweetText_TextChanged(this, EventArgs.Empty);
    }

    private void tbTweetText_TextChanged(object sender, EventArgs e)
    {
      int left = MaxLength - tbTweetText.Text.Length;
      lblLength.Text = left < 0 ? texts.too_long_tweet : left.ToString();
      btnPostTweet.Enabled = left >= 0 && tbTweetText.Text.Trim().Length > 0;
    }

    private void btnPostTweet_Click(object sender, EventArgs e)
    {
      if (FormMain.Core.PostMessage(tbTweetText.Text))
      {
        tbTweetText.Text = "";
      }
    }
  }
}
