/*
 * Runs the viewer's main window: a borderless form that hosts the playback panel, its control
 * buttons and a context menu, and keeps the post box and history window in step with it. Load
 * creates the post box first, because the design layout also sizes it, then reads Config and
 * builds the core on panelView, restores window positions and subscribes the history window to
 * tweet changes. Every menu or button that switches the timeline calls core.changeMode and then
 * showCurrentMode, which rebuilds the mode label and shows or hides controls by pause and sign-in
 * state. The settings, list, follow, stage and about dialogs are modal and read and write
 * Core.Config.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace TVitcher
{
  public partial class FormMain : Form
  {
    /// <summary>
    /// Created in Load, so it is null until then; CheckUpdate tests for that case.
    /// </summary>
    private TVitcherCore core;
    /// <summary>
    /// Must exist before ChangeDesign runs, because both layouts position this form's controls.
    /// </summary>
    private FormPost formPost;
    /// <summary>
    /// Must exist before ResetForm runs, because ResetForm calls its ResetForm as well.
    /// </summary>
    private FormTweetHistory formHistory;

    public TVitcherCore Core { get { return this.core; } }
    public FormPost FormPost { get { return formPost; } }
    public FormTweetHistory FormHistory { get { return formHistory; } }

    public FormMain()
    {
      InitializeComponent();
    }

    private void exitClick(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// The offsets hold the mouse position inside the form at the moment the left button went down,
    /// in client coordinates.
    /// </summary>
    private bool dragging = false;
    private int offsetX, offsetY;

    private void FormMain_MouseDown(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        this.dragging = true;
        this.offsetX = e.X;
        this.offsetY = e.Y;
      }
    }

    /// <summary>
    /// e.X is relative to the form, so adding e.X - offsetX keeps the grab point under the cursor.
    /// For example, with offsetX 100 and e.X 110 the form moves 10 px right. The post box moves by
    /// the same amount so it stays attached.
    /// </summary>
    private void FormMain_MouseMove(object sender, MouseEventArgs e)
    {
      if (this.dragging)
      {
        this.Left = e.X + this.Left - this.offsetX;
        this.Top = e.Y + this.Top - this.offsetY;
        this.FormPost.Left = e.X + this.formPost.Left - this.offsetX;
        this.FormPost.Top = e.Y + this.formPost.Top - this.offsetY;
      }
    }

    /// <summary>
    /// Only a left-button release ends the drag, matching MouseDown.
    /// </summary>
    private void FormMain_MouseUp(object sender, MouseEventArgs e)
    {
      if (e.Button == System.Windows.Forms.MouseButtons.Left)
      {
        this.dragging = false;
      }
    }

    /// <summary>
    /// The form stays disabled while the core and companion forms are built, so no handler can
    /// reach a null core.
    /// </summary>
    private void FormMain_Load(object sender, EventArgs e)
    {
      this.Enabled = false;

      formPost = new FormPost();
      formPost.FormMain = this;


      Config c = new Config();
      ChangeDesign(c.DesignPattern);
      core = new TVitcherCore(c, panelView);

      // If this differs from the designer default of 100, ValueChanged fires and passes the volume
      // to the core, which already exists at this point.
      tbVolume.Value = c.Volume;
      // The position is reset to 0 only when it lies past the right or bottom edge of the screen
      // the form is on.
      this.SetBounds(core.Config.MainFormPosition.X, core.Config.MainFormPosition.Y, this.Width, this.Height);
      if (this.Left > Screen.FromControl(this).Bounds.Width)
      {
        this.Left = 0;
      }
      if (this.Top > Screen.FromControl(this).Bounds.Height)
      {
        this.Top = 0;
      }

      // The history window takes its position and size from the config and is clamped the same way
      // as the main window.
      formHistory = new FormTweetHistory();
      formHistory.FormMain = this;
      formHistory.SetBounds(core.Config.HistoryFormPosition.X, core.Config.HistoryFormPosition.Y, core.Config.HistoryFormPosition.Width, core.Config.HistoryFormPosition.Height);
      if (formHistory.Left > Screen.FromControl(this).Bounds.Width)
      {
        formHistory.Left = 0;
      }
      if (formHistory.Top > Screen.FromControl(this).Bounds.Height)
      {
        formHistory.Top = 0;
      }
      formHistory.Visible = core.Config.HistoryFormVisible;

      // This needs both core and formHistory, so it must come after both are built.
      ResetForm();
      core.TweetChange += formHistory.OnTweetChange;

      showCurrentMode();
      this.Enabled = true;
    }

    /// <summary>
    /// Applies one of two fixed pixel layouts, and the form size follows the background image.
    /// btnPause and btnPlay share one spot because showCurrentMode shows only one of them. Any
    /// other pattern leaves the layout unchanged.
    /// </summary>
    public void ChangeDesign(DesignPatterns pattern)
    {
      switch (pattern)
      {
        case DesignPatterns.SimpleSmall:
          BackgroundImage = designs.background_small;
          this.Size = BackgroundImage.Size;

          //mainFormの閉じるボタンの配置：縦位置統一
          btnClose.Location = new Point(312, 4);

          //mainFormのポストボタンの配置
          btnControlBox.Location = new Point(9, 290);
          btnUndo.Location = new Point(50, 290);
          btnRewind.Location = new Point(80, 290);
          btnPause.Location = new Point(110, 290);
          btnPlay.Location = new Point(110, 290);
          btnForward.Location = new Point(140, 290);
          btnNext.Location = new Point(170, 290);
          btnVolume.Location = new Point(210, 290);
          btnSelectStage.Location = new Point(240, 290);
          btnHistory.Location = new Point(270, 290);
          btnPostBox.Location = new Point(300, 290);

          //mainFormの最小化ボタンの配置
          buttonMinimize.Location = new Point(286, 4);

          //mainFormのラベルの場所とサイズ指定
          labelCurrentMode.Location = new Point(168, 21);
          labelCurrentMode.Size = new Size(101, 19);

          //mainFormのパネルの場所とサイズ指定
          panelView.Location = new Point(10, 42);
          panelView.Size = new Size(320, 240);

          // Pins the logo to the panel's top-right corner: 10 + 320 - 60 = 270.
          lblT2vlogo.Location = new Point(panelView.Width - 60 + panelView.Left, panelView.Top);
          lblT2vlogo.Size = new Size(60, 25);


          //FormPostのデザインパターン設定：Small
          formPost.BackgroundImage = designs.post_background_small;
          formPost.Size = new Size(302, 103);
          formPost.btnPostTweet.Location = new Point(214, 78);
          formPost.lblLength.Location = new Point(52, 83);
          formPost.tbTweetText.Location = new Point(19, 19);
          formPost.tbTweetText.Size = new Size(267, 57);

          break;

        case DesignPatterns.SimpleBig:
          BackgroundImage = designs.background_big;
          this.Size = BackgroundImage.Size;
          //mainFormの閉じるボタンの配置：縦位置統一
          btnClose.Location = new Point(511, 9);

          //mainFormのポストボタンの配置
          btnControlBox.Location = new Point(9, 434);
          btnUndo.Location = new Point(50, 434);
          btnRewind.Location = new Point(170, 434);
          btnPause.Location = new Point(210, 434);
          btnPlay.Location = new Point(210, 434);
          btnForward.Location = new Point(250, 434);
          btnNext.Location = new Point(290, 434);
          btnVolume.Location = new Point(370, 434);
          btnSelectStage.Location = new Point(410, 434);
          btnHistory.Location = new Point(450, 434);
          btnPostBox.Location = new Point(490, 434);

          //mainFormの最小化ボタンの配置
          buttonMinimize.Location = new Point(485, 9);

          //mainFormのラベルの場所とサイズ指定
          labelCurrentMode.Location = new Point(231, 30);
          labelCurrentMode.Size = new Size(241, 19);

          //mainFormのパネルの場所とサイズ指定
          panelView.Location = new Point(20, 52);
          panelView.Size = new Size(500, 375);
          // Same corner rule for the big layout: 20 + 500 - 90 = 430.
          lblT2vlogo.Location = new Point(panelView.Width - 90 + panelView.Left, panelView.Top);
          lblT2vlogo.Size = new Size(90, 50);

          //FormPostのデザインパターン設定：Big
          formPost.BackgroundImage = designs.post_background_big;
          formPost.Size = new Size(473, 104);
          formPost.btnPostTweet.Location = new Point(384, 76);
          formPost.lblLength.Location = new Point(54, 83);
          formPost.tbTweetText.Location = new Point(26, 19);
          formPost.tbTweetText.Size = new Size(425, 45);

          break;
      }
    }

    /// <summary>
    /// The refresh swaps the play and pause buttons to match the new state.
    /// </summary>
    private void btnPlay_Click(object sender, EventArgs e)
    {
      Core.Play();
      showCurrentMode();
    }

    /// <summary>
    /// Reapplies localized texts after a language change. Button tooltips are looked up by the key
    /// "&lt;control name&gt;.ToolTip", and menu items are reapplied by name for the top level and
    /// one level of drop-downs.
    /// </summary>
    public void ResetForm()
    {
      var resources = new ComponentResourceManager(typeof(FormMain));
      foreach(Control c in Controls)
        if (c is Button)
          toolTipMain.SetToolTip(c, resources.GetString(c.Name + ".ToolTip"));
      foreach (ToolStripMenuItem tsmi in mainMenu.Items.OfType<ToolStripMenuItem>())
      {
        resources.ApplyResources(tsmi, tsmi.Name);
        foreach (ToolStripMenuItem tmi in tsmi.DropDownItems)
        {
          resources.ApplyResources(tmi, tmi.Name);
        }
      }
      formHistory.ResetForm();
      // The page size is copied from the config, so a new CountPerPage takes effect here.
      core.TwitterClient.DefaultPageSize = core.Config.CountPerPage;


      showCurrentMode();
    }

    private void btnPostBox_Click(object sender, EventArgs e)
    {
      // Centers the post box under the main window; for example, widths of 340 and 302 give a left
      // offset of 19.
      formPost.Left = this.Left + (this.Width - formPost.Width) / 2;
      formPost.Top = this.Top + this.Height;
      formPost.Visible = !formPost.Visible;
      // Focus returns to the main window after the toggle.
      this.Focus();
    }

    private void buttonControlBox_Click(object sender, EventArgs e)
    {
      // The menu opens at the top-left corner of the clicked control.
      mainMenu.Show(((Control)sender), 0, 0);
    }

    private void btnPause_Click(object sender, EventArgs e)
    {
      Core.Pause();
      showCurrentMode();
    }


    private void btnForward_Click(object sender, EventArgs e)
    {
      Core.Forward();
    }

    private void inputSearchKeywordToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // InputBox returns an empty string on cancel. After trimming, that string, or one made only
      // of spaces, leaves the mode unchanged.
      string keyword = Microsoft.VisualBasic.Interaction.InputBox(texts.search_query, texts.twitter_search, "", Left, Top);
      keyword = keyword.Trim();
      if (string.IsNullOrEmpty(keyword)) return;
      Core.changeMode(TimelineModes.Search, keyword);
      showCurrentMode();
      // The keyword becomes a history entry at index 1, just below the input entry at index 0.
      // Entries from index 2 on with the same text are then removed, so the newest search stays at
      // the top.
      ToolStripItem tsi = miSearch.DropDownItems.Add(keyword);
      this.miSearch.DropDownItems.Insert(1, tsi);
      tsi.Click += this.miSearchItemClick;
      for (int i = 2; i < this.miSearch.DropDownItems.Count; i++)
      {
        ToolStripItem item = this.miSearch.DropDownItems[i];
        if (item.Text == keyword)
          this.miSearch.DropDownItems.Remove(item);
      }
    }

    private void miSearchItemClick(object sender, EventArgs e)
    {
      core.changeMode(TimelineModes.Search, ((ToolStripItem)sender).Text);
      showCurrentMode();
    }

    private void inputUserNameToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The entry stores the name as typed, and clicking it later passes that text to changeMode.
      string keyword = Microsoft.VisualBasic.Interaction.InputBox(texts.input_user_name, texts.mode_user, "", Left, Top);
      if (string.IsNullOrWhiteSpace(keyword)) return;
      Core.changeMode(TimelineModes.User, keyword.Trim());
      showCurrentMode();

      ToolStripItem tsi = miUserHome.DropDownItems.Add(keyword);
      this.miUserHome.DropDownItems.Insert(1, tsi);
      tsi.Click += this.miUserItemClick;

      for (int i = 2; i < this.miUserHome.DropDownItems.Count; i++)
      {
        ToolStripItem item = this.miUserHome.DropDownItems[i];
        if (item.Text == keyword)
          this.miUserHome.DropDownItems.Remove(item);
      }
    }

    private void miUserItemClick(object sender, EventArgs e)
    {
      core.changeMode(TimelineModes.User, ((ToolStripItem)sender).Text);
      showCurrentMode();
    }

    /// <summary>
    /// Rebuilds the mode label: the search word is quoted, and the user name or list id follows a
    /// colon. A mode not listed gives an empty label.
    /// </summary>
    public void showCurrentMode()
    {
      string label = "";
      switch (Core.CurrentMode)
      {
        case TimelineModes.Home:
          label += texts.mode_home;
          break;
        case TimelineModes.Search:
          label += texts.mode_search;
          label = label + " \"" + Core.SearchWord + "\"";
          break;
        case TimelineModes.DirectMessage:
          label += texts.mode_directmessage;
          break;
        case TimelineModes.User:
          label += texts.mode_user;
          label = label + ": " + Core.TargetUserName;
          break;
        case TimelineModes.List:
          label += texts.mode_list;
          label = label + ": " + core.TargetListId;
          break;
      }
      labelCurrentMode.Text = label;
      if (core.T2VPlayer.IsPausing())
      {
        btnPause.Hide();
        btnPlay.Show();

        miPause.Visible = false;
        miPlay.Visible = true;
      }
      else
      {
        btnPause.Show();
        btnPlay.Hide();

        miPause.Visible = true;
        miPlay.Visible = false;
      }
      // Timeline items that need sign-in are hidden until the client is authorized, and an open
      // post box is closed if it is not.
      miHome.Visible = core.TwitterClient.isAuthorized();
      miDirectMessage.Visible = core.TwitterClient.isAuthorized();
      miList.Visible = core.TwitterClient.isAuthorized();
      miFriends.Visible = core.TwitterClient.isAuthorized();
      btnPostBox.Enabled = core.TwitterClient.isAuthorized();
      if (formPost.Visible) formPost.Visible = core.TwitterClient.isAuthorized();
    }

    private void btnNext_Click(object sender, EventArgs e)
    {
      Core.Next();
    }

    private void btnRewind_Click(object sender, EventArgs e)
    {
      Core.Rewind();
    }

    private void showHistoryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      FormHistory.Visible = !FormHistory.Visible;
      if (FormHistory.Visible) FormHistory.BringToFront();
      this.Focus();
    }

    private void friendsTimelineToolStripMenuItem_Click(object sender, EventArgs e)
    {
      core.changeMode(TimelineModes.Home, null);
      showCurrentMode();
    }

    private void resetToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // CanClose is set before every path here that ends the application: reset, settings restart
      // and FormClosing.
      formHistory.CanClose = true;
      Application.Restart();
    }

    /// <summary>
    /// Each combo box index maps linearly to a config value. PollingInterval 60 gives index 60/30-1
    /// = 1, which maps back to (1+1)*30 = 60. CountPerPage steps by 10 and FPS by 15.
    /// </summary>
    private void optionToolStripMenuItem_Click(object sender, EventArgs e)
    {
      FormConfig dialog = new FormConfig();
      dialog.FormMain = this;
      dialog.SetLanguageMode(Core.Config.LanguageMode);
      dialog.SetDesignPattern(Core.Config.DesignPattern);
      dialog.cbAutoMinimize.SelectedIndex = core.Config.AutoMinimize;
      dialog.cbPollingInterval.SelectedIndex = core.Config.PollingInterval / 30 - 1;
      dialog.cbCountPerPage.SelectedIndex = core.Config.CountPerPage / 10 - 1;
      dialog.cbRefreshRate.SelectedIndex = core.Config.FPS / 15 - 1;
      dialog.cbTalkMinimum.Checked = core.Config.TalkMinimum;
      dialog.cbCheckUpdate.Checked = core.Config.CheckNewVersion;
      dialog.cbPreFilter.Checked = core.Config.UsePreFilter;
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        Core.Config.LanguageMode = dialog.GetLanguageMode();
        // This is computed before the config is overwritten. The design is applied only in Load,
        // so a changed design needs a restart.
        bool restart = core.Config.DesignPattern != dialog.GetDesignPattern();
        Core.Config.DesignPattern = dialog.GetDesignPattern();
        Core.Config.AutoMinimize = dialog.cbAutoMinimize.SelectedIndex;
        core.Config.PollingInterval = (dialog.cbPollingInterval.SelectedIndex + 1) * 30;
        core.Config.CountPerPage = (dialog.cbCountPerPage.SelectedIndex + 1) * 10;
        core.Config.FPS = (dialog.cbRefreshRate.SelectedIndex + 1) * 15;
        core.Config.TalkMinimum = dialog.cbTalkMinimum.Checked;
        // The timer interval is in milliseconds from integer division: 30 FPS gives 33. FPS is at
        // least 15 here, so the divisor is never zero.
        core.setInterval(1000 / core.Config.FPS);
        core.Config.CheckNewVersion = dialog.cbCheckUpdate.Checked;
        core.Config.UsePreFilter = dialog.cbPreFilter.Checked;
        Core.Config.save();
        ResetForm();

        if (restart)
        {
          formHistory.CanClose = true;
          Application.Restart();
        }
      }
      dialog.Dispose();
    }

    private void directMessagesToolStripMenuItem_Click(object sender, EventArgs e)
    {
      core.changeMode(TimelineModes.DirectMessage, null);
      showCurrentMode();
    }

    private void testToolStripMenuItem_Click(object sender, EventArgs e)
    {
      core.TwitterClient.userList(core.TwitterClient.CurrentUser.ScreenName);
    }

    private void FormMain_Move(object sender, EventArgs e)
    {
      // The position is stored only during a drag, so the SetBounds calls in Load do not overwrite
      // the saved value.
      if (this.dragging)
        Core.Config.MainFormPosition = new Point(this.Left, this.Top);
    }

    private void buttonMinimize_Click(object sender, EventArgs e)
    {
      // The companion windows are hidden as well, since they are separate top-level forms.
      this.WindowState = FormWindowState.Minimized;
      this.formPost.Hide();
      this.formHistory.Hide();
    }

    private void FormMain_StyleChanged(object sender, EventArgs e)
    {
      this.WindowState = FormWindowState.Normal;
    }

    /// <summary>
    /// Tag holds the time of the last fetch, and null counts as ten minutes ago so the first hover
    /// fetches. Both hover and click call this, so within ten minutes of a fetch the existing items
    /// are kept and no request is made. A fetch clears the placeholder item from the designer.
    /// </summary>
    private void miTrendsRefresh(object sender, EventArgs e)
    {
      DateTime last = miTrends.Tag != null ? (DateTime)miTrends.Tag : DateTime.Now.AddMinutes(-10);
      if (last.AddMinutes(10) > DateTime.Now) return;
      miTrends.DropDownItems.Clear();
      List<string> keywords = core.TwitterClient.trends_current(false);
      foreach (string keyword in keywords)
      {
        ToolStripItem tsi = miTrends.DropDownItems.Add(keyword);
        tsi.Click += this.miTrendsItemClick;
      }
      mainMenu.Show();
      miTrends.Tag = DateTime.Now;
    }

    private void miTrendsItemClick(object sender, EventArgs e)
    {
      core.changeMode(TimelineModes.Search, ((ToolStripMenuItem)sender).Text);
      showCurrentMode();
    }

    private void btnVolume_Click(object sender, EventArgs e)
    {
      // The track bar opens directly above the volume button; clicks on the form or on the panel
      // hide it.
      tbVolume.Left = btnVolume.Left;
      tbVolume.Top = btnVolume.Top - tbVolume.Height;
      tbVolume.Visible = !tbVolume.Visible;
    }

    private void tbVolume_ValueChanged(object sender, EventArgs e)
    {
      Core.setVolume(tbVolume.Value);
    }


    private void FormMain_Click(object sender, EventArgs e)
    {
      tbVolume.Visible = false;
    }


    private void miListRefresh(object sender, EventArgs e)
    {
      FormList form = new FormList();
      form.FormMain = this;
      // Cancel or an empty selection keeps the current mode.
      if (form.ShowDialog() == DialogResult.OK && !string.IsNullOrEmpty(form.SelectedList))
      {
        Core.changeMode(TimelineModes.List, form.SelectedList);
        showCurrentMode();
      }
      form.Dispose();
    }

    private void miListItemClick(object sender, EventArgs e)
    {
      Core.changeMode(TimelineModes.List, ((ToolStripItem)sender).Text);
      showCurrentMode();
    }

    private void miFriendsRefresh(object sender, EventArgs e)
    {
      FormFollow form = new FormFollow();
      form.FormMain = this;
      // A null SelectedUser means nothing was picked, so the mode stays as it is.
      if (form.ShowDialog() == DialogResult.OK && form.SelectedUser != null)
      {
        Core.changeMode(TimelineModes.User, form.SelectedUser.ScreenName);
        showCurrentMode();
      }
      form.Dispose();
    }






    private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Saving here also writes the main window position recorded during drags.
      Core.Config.save();
      Core.T2VPlayer.Dispose();
      formHistory.CanClose = true;
    }

    private void panelView_Click(object sender, EventArgs e)
    {
      tbVolume.Visible = false;
    }



    private void miSelectStaging_Click(object sender, EventArgs e)
    {
      FormSelectScenario dialog = new FormSelectScenario();
      // The dialog opens with the core's current stage selected. The choice is saved before
      // ChangeStage applies it.
      dialog.setSelectedStage(core);
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        core.Config.Stage = dialog.getSelectedStage();
        core.Config.save();
        core.ChangeStage();
      }
      dialog.Dispose();
    }

    /// <summary>
    /// Unlike CheckUpdate, this manual check also reports when no update is found, and it opens the
    /// download address with the shell's default handler.
    /// </summary>
    private void miCheckUpdate_Click(object sender, EventArgs e)
    {
      AutoUpdater updater = new AutoUpdater(core.Config);
      if (updater.CheckUpdate())
      {
        if (MessageBox.Show(texts.update_found + " " + updater.UpdateComment, this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
        {
          System.Diagnostics.Process.Start(updater.DownloadUrl.ToString());
        }
      }
      else
      {
        MessageBox.Show(texts.update_not_found);
      }
    }

    private void miAbout_Click(object sender, EventArgs e)
    {
      FormAbout dialog = new FormAbout();
      dialog.ShowDialog();
      dialog.Dispose();
    }

    private void labelT2Vlogo_Click(object sender, EventArgs e)
    {
      System.Diagnostics.Process.Start(texts.t2v_url);
    }

    private void miHelp_Click(object sender, EventArgs e)
    {
      System.Diagnostics.Process.Start(texts.help_url);
    }

    /// <summary>
    /// While the main window is inactive, it owns both companion windows so they stay above it.
    /// Ownership is dropped again when it becomes active.
    /// </summary>
    private void FormMain_Activated(object sender, EventArgs e)
    {
      this.formHistory.Owner = null;
      this.formPost.Owner = null;
    }

    private void FormMain_Deactivate(object sender, EventArgs e)
    {
      this.formHistory.Owner = this;
      this.formPost.Owner = this; 
    }


    /// <summary>
    /// Is public so it can run before Load; the null test covers that case. Playback pauses during
    /// the prompt, and the application exits once the download opens.
    /// </summary>
    public void CheckUpdate()
    {
      if (Core != null)
      {
        if (Core.Config.CheckNewVersion)
        {
          AutoUpdater updater = new AutoUpdater(core.Config);
          if (updater.CheckUpdate())
          {
            core.Pause();
            if (MessageBox.Show(texts.update_found + " " + updater.UpdateComment, this.Text, MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
              System.Diagnostics.Process.Start(updater.DownloadUrl.ToString());
              Application.Exit();
              return;
            }
            core.Play();
          }
        }
      }
    }

    private void btnUndo_Click(object sender, EventArgs e)
    {
      core.undoPosition();
    }

  }
}
