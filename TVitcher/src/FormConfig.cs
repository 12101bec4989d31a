using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace TVitcher
{
  /// <summary>
  /// The settings dialog. FormMain.optionToolStripMenuItem_Click fills it and reads it back; the
  /// combo box indexes map to config values (auto-minimize index = minutes with 0 off, polling
  /// (i+1)*30 s, tweets per page (i+1)*10, refresh rate (i+1)*15 fps). Sign-in and sign-out act at
  /// once on FormMain's core: OK on the sign-in-done message saves the token.
  /// </summary>
  public partial class FormConfig : Form
  {
    public FormMain FormMain;
    private ComponentResourceManager resources = new ComponentResourceManager(typeof(FormConfig));

    public FormConfig()
    {
      InitializeComponent();
      cbAutoMinimize.Items.Add(resources.GetString("off"));
      for (int i = 1; i <= 10; i++)
      {
        cbAutoMinimize.Items.Add(string.Format(resources.GetString("minutes"), i));
        cbPollingInterval.Items.Add(string.Format(resources.GetString("seconds"), i * 30));
        cbCountPerPage.Items.Add((i * 10).ToString());
      }
      for (int i = 1; i <= 4; i++)
        cbRefreshRate.Items.Add((i * 15) + " fps");
    }

    public void SetLanguageMode(LanguageModes mode) { cbLanguage.SelectedIndex = (int)mode; }
    public LanguageModes GetLanguageMode() { return (LanguageModes)cbLanguage.SelectedIndex; }
    public void SetDesignPattern(DesignPatterns pattern) { cbDesign.SelectedIndex = (int)pattern; }
    public DesignPatterns GetDesignPattern() { return (DesignPatterns)cbDesign.SelectedIndex; }

    private void FormConfig_Load(object sender, EventArgs e)
    {
      showUser();
    }

    /// <summary>
    /// Shows the signed-in screen name, or texts.not_login, and enables the matching buttons.
    /// </summary>
    private void showUser()
    {
      bool signedIn = FormMain.Core.TwitterClient.isAuthorized();
      lblUser.Text = signedIn ? "@" + FormMain.Core.TwitterClient.CurrentUser.ScreenName : texts.not_login;
      btnLogout.Enabled = signedIn;
      FormMain.showCurrentMode();
    }

    private void btnAuthorize_Click(object sender, EventArgs e)
    {
      // The address stays in the box, for a machine that has nothing to open it with.
      tbAuthorizeUrl.Text = FormMain.Core.TwitterClient.getAuthorizeUrl();
      try
      {
        Process.Start(tbAuthorizeUrl.Text);
      }
      catch (Win32Exception)
      {
      }
    }

    private void btnLogin_Click(object sender, EventArgs e)
    {
      if (FormMain.Core.TwitterClient.login(tbPin.Text.Trim()))
      {
        if (MessageBox.Show(string.Format(resources.GetString("signed_in"), FormMain.Core.TwitterClient.CurrentUser.ScreenName), Text) == DialogResult.OK)
          FormMain.Core.SaveToken();
      }
      else
      {
        MessageBox.Show(resources.GetString("sign_in_failed"), Text);
      }
      tbPin.Text = "";
      showUser();
    }

    private void btnLogout_Click(object sender, EventArgs e)
    {
      FormMain.Core.TwitterClient.logout();
      FormMain.Core.SaveToken();
      showUser();
    }
  }
}
