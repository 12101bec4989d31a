namespace TVitcher
{
  partial class FormMain
  {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    public System.Windows.Forms.Button btnClose;
    public System.Windows.Forms.ToolTip toolTipMain;
    public System.Windows.Forms.Button btnRewind;
    public System.Windows.Forms.Button btnPause;
    public System.Windows.Forms.Button btnPlay;
    public System.Windows.Forms.Button btnForward;
    public System.Windows.Forms.Button btnNext;
    public System.Windows.Forms.Panel panelView;
    public System.Windows.Forms.Button btnPostBox;
    public System.Windows.Forms.Button btnControlBox;
    public System.Windows.Forms.ContextMenuStrip mainMenu;
    private System.Windows.Forms.ToolStripMenuItem miHome;
    private System.Windows.Forms.ToolStripMenuItem miUserHome;
    private System.Windows.Forms.ToolStripMenuItem miSearch;
    private System.Windows.Forms.ToolStripMenuItem inputUserNameToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem inputSearchKeywordToolStripMenuItem;
    private System.Windows.Forms.Label labelCurrentMode;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem showHistoryToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem optionToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem miDirectMessage;
    public System.Windows.Forms.Button buttonMinimize;
    private System.Windows.Forms.ToolStripMenuItem miPlay;
    private System.Windows.Forms.ToolStripMenuItem miPause;
    private System.Windows.Forms.ToolStripMenuItem rewindToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem forwardToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;

    public System.Windows.Forms.Button btnHistory;
    private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem miTrends;
    private System.Windows.Forms.ToolStripMenuItem dummyToolStripMenuItem;
    public System.Windows.Forms.Button btnVolume;
    private System.Windows.Forms.TrackBar tbVolume;
    private System.Windows.Forms.ToolStripMenuItem miList;
    private System.Windows.Forms.ToolStripMenuItem miFriends;
    private System.Windows.Forms.ToolStripMenuItem miSelectStaging;
    public System.Windows.Forms.Button btnSelectStage;
    private System.Windows.Forms.ToolStripMenuItem miCheckUpdate;
    private System.Windows.Forms.ToolStripMenuItem miAbout;
    private System.Windows.Forms.Label lblT2vlogo;
    private System.Windows.Forms.ToolStripMenuItem miHelp;
    
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows フォーム デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
      this.btnClose = new System.Windows.Forms.Button();
      this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
      this.btnRewind = new System.Windows.Forms.Button();
      this.btnPause = new System.Windows.Forms.Button();
      this.btnPlay = new System.Windows.Forms.Button();
      this.btnForward = new System.Windows.Forms.Button();
      this.btnNext = new System.Windows.Forms.Button();
      this.btnPostBox = new System.Windows.Forms.Button();
      this.btnControlBox = new System.Windows.Forms.Button();
      this.buttonMinimize = new System.Windows.Forms.Button();
      this.btnHistory = new System.Windows.Forms.Button();
      this.btnVolume = new System.Windows.Forms.Button();
      this.btnSelectStage = new System.Windows.Forms.Button();
      this.btnUndo = new System.Windows.Forms.Button();
      this.panelView = new System.Windows.Forms.Panel();
      this.mainMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
      this.miHome = new System.Windows.Forms.ToolStripMenuItem();
      this.miFriends = new System.Windows.Forms.ToolStripMenuItem();
      this.miList = new System.Windows.Forms.ToolStripMenuItem();
      this.miDirectMessage = new System.Windows.Forms.ToolStripMenuItem();
      this.miUserHome = new System.Windows.Forms.ToolStripMenuItem();
      this.inputUserNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.miSearch = new System.Windows.Forms.ToolStripMenuItem();
      this.inputSearchKeywordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.miTrends = new System.Windows.Forms.ToolStripMenuItem();
      this.dummyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.showHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.optionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.miSelectStaging = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.miPlay = new System.Windows.Forms.ToolStripMenuItem();
      this.miPause = new System.Windows.Forms.ToolStripMenuItem();
      this.forwardToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.rewindToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
      this.resetToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.miCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
      this.miAbout = new System.Windows.Forms.ToolStripMenuItem();
      this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
      this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      this.labelCurrentMode = new System.Windows.Forms.Label();
      this.tbVolume = new System.Windows.Forms.TrackBar();
      this.lblT2vlogo = new System.Windows.Forms.Label();
      this.mainMenu.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tbVolume)).BeginInit();
      this.SuspendLayout();
      // 
      // btnClose
      // 
      this.btnClose.AccessibleDescription = null;
      this.btnClose.AccessibleName = null;
      resources.ApplyResources(this.btnClose, "btnClose");
      this.btnClose.BackColor = System.Drawing.Color.Transparent;
      this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnClose.FlatAppearance.BorderSize = 0;
      this.btnClose.Font = null;
      this.btnClose.Name = "btnClose";
      this.btnClose.TabStop = false;
      this.toolTipMain.SetToolTip(this.btnClose, resources.GetString("btnClose.ToolTip"));
      this.btnClose.UseVisualStyleBackColor = false;
      this.btnClose.Click += new System.EventHandler(this.exitClick);
      // 
      // btnRewind
      // 
      this.btnRewind.AccessibleDescription = null;
      this.btnRewind.AccessibleName = null;
      resources.ApplyResources(this.btnRewind, "btnRewind");
      this.btnRewind.BackColor = System.Drawing.Color.Transparent;
      this.btnRewind.BackgroundImage = null;
      this.btnRewind.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnRewind.FlatAppearance.BorderSize = 0;
      this.btnRewind.Font = null;
      this.btnRewind.Name = "btnRewind";
      this.toolTipMain.SetToolTip(this.btnRewind, resources.GetString("btnRewind.ToolTip"));
      this.btnRewind.UseVisualStyleBackColor = false;
      this.btnRewind.Click += new System.EventHandler(this.btnRewind_Click);
      // 
      // btnPause
      // 
      this.btnPause.AccessibleDescription = null;
      this.btnPause.AccessibleName = null;
      resources.ApplyResources(this.btnPause, "btnPause");
      this.btnPause.BackColor = System.Drawing.Color.Transparent;
      this.btnPause.BackgroundImage = null;
      this.btnPause.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnPause.FlatAppearance.BorderSize = 0;
      this.btnPause.Font = null;
      this.btnPause.Name = "btnPause";
      this.toolTipMain.SetToolTip(this.btnPause, resources.GetString("btnPause.ToolTip"));
      this.btnPause.UseVisualStyleBackColor = false;
      this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
      // 
      // btnPlay
      // 
      this.btnPlay.AccessibleDescription = null;
      this.btnPlay.AccessibleName = null;
      resources.ApplyResources(this.btnPlay, "btnPlay");
      this.btnPlay.BackColor = System.Drawing.Color.Transparent;
      this.btnPlay.BackgroundImage = null;
      this.btnPlay.FlatAppearance.BorderSize = 0;
      this.btnPlay.Font = null;
      this.btnPlay.Name = "btnPlay";
      this.toolTipMain.SetToolTip(this.btnPlay, resources.GetString("btnPlay.ToolTip"));
      this.btnPlay.UseVisualStyleBackColor = false;
      this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
      // 
      // btnForward
      // 
      this.btnForward.AccessibleDescription = null;
      this.btnForward.AccessibleName = null;
      resources.ApplyResources(this.btnForward, "btnForward");
      this.btnForward.BackColor = System.Drawing.Color.Transparent;
      this.btnForward.BackgroundImage = null;
      this.btnForward.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnForward.FlatAppearance.BorderSize = 0;
      this.btnForward.Font = null;
      this.btnForward.Name = "btnForward";
      this.toolTipMain.SetToolTip(this.btnForward, resources.GetString("btnForward.ToolTip"));
      this.btnForward.UseVisualStyleBackColor = false;
      this.btnForward.Click += new System.EventHandler(this.btnForward_Click);
      // 
      // btnNext
      // 
      this.btnNext.AccessibleDescription = null;
      this.btnNext.AccessibleName = null;
      resources.ApplyResources(this.btnNext, "btnNext");
      this.btnNext.BackColor = System.Drawing.Color.Transparent;
      this.btnNext.BackgroundImage = null;
      this.btnNext.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnNext.FlatAppearance.BorderSize = 0;
      this.btnNext.Font = null;
      this.btnNext.Name = "btnNext";
      this.toolTipMain.SetToolTip(this.btnNext, resources.GetString("btnNext.ToolTip"));
      this.btnNext.UseVisualStyleBackColor = false;
      this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // btnPostBox
      // 
      this.btnPostBox.AccessibleDescription = null;
      this.btnPostBox.AccessibleName = null;
      resources.ApplyResources(this.btnPostBox, "btnPostBox");
      this.btnPostBox.BackColor = System.Drawing.Color.Transparent;
      this.btnPostBox.BackgroundImage = null;
      this.btnPostBox.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnPostBox.FlatAppearance.BorderSize = 0;
      this.btnPostBox.Font = null;
      this.btnPostBox.Name = "btnPostBox";
      this.toolTipMain.SetToolTip(this.btnPostBox, resources.GetString("btnPostBox.ToolTip"));
      this.btnPostBox.UseVisualStyleBackColor = false;
      this.btnPostBox.Click += new System.EventHandler(this.btnPostBox_Click);
      // 
      // btnControlBox
      // 
      this.btnControlBox.AccessibleDescription = null;
      this.btnControlBox.AccessibleName = null;
      resources.ApplyResources(this.btnControlBox, "btnControlBox");
      this.btnControlBox.BackColor = System.Drawing.Color.Transparent;
      this.btnControlBox.BackgroundImage = null;
      this.btnControlBox.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnControlBox.FlatAppearance.BorderSize = 0;
      this.btnControlBox.Font = null;
      this.btnControlBox.Name = "btnControlBox";
      this.toolTipMain.SetToolTip(this.btnControlBox, resources.GetString("btnControlBox.ToolTip"));
      this.btnControlBox.UseVisualStyleBackColor = false;
      this.btnControlBox.Click += new System.EventHandler(this.buttonControlBox_Click);
      // 
      // buttonMinimize
      // 
      this.buttonMinimize.AccessibleDescription = null;
      this.buttonMinimize.AccessibleName = null;
      resources.ApplyResources(this.buttonMinimize, "buttonMinimize");
      this.buttonMinimize.BackColor = System.Drawing.Color.Transparent;
      this.buttonMinimize.Cursor = System.Windows.Forms.Cursors.Hand;
      this.buttonMinimize.FlatAppearance.BorderSize = 0;
      this.buttonMinimize.Font = null;
      this.buttonMinimize.Name = "buttonMinimize";
      this.buttonMinimize.TabStop = false;
      this.toolTipMain.SetToolTip(this.buttonMinimize, resources.GetString("buttonMinimize.ToolTip"));
      this.buttonMinimize.UseVisualStyleBackColor = false;
      this.buttonMinimize.Click += new System.EventHandler(this.buttonMinimize_Click);
      // 
      // btnHistory
      // 
      this.btnHistory.AccessibleDescription = null;
      this.btnHistory.AccessibleName = null;
      resources.ApplyResources(this.btnHistory, "btnHistory");
      this.btnHistory.BackColor = System.Drawing.Color.Transparent;
      this.btnHistory.BackgroundImage = null;
      this.btnHistory.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnHistory.FlatAppearance.BorderSize = 0;
      this.btnHistory.Font = null;
      this.btnHistory.Name = "btnHistory";
      this.toolTipMain.SetToolTip(this.btnHistory, resources.GetString("btnHistory.ToolTip"));
      this.btnHistory.UseVisualStyleBackColor = false;
      this.btnHistory.Click += new System.EventHandler(this.showHistoryToolStripMenuItem_Click);
      // 
      // btnVolume
      // 
      this.btnVolume.AccessibleDescription = null;
      this.btnVolume.AccessibleName = null;
      resources.ApplyResources(this.btnVolume, "btnVolume");
      this.btnVolume.BackColor = System.Drawing.Color.Transparent;
      this.btnVolume.BackgroundImage = null;
      this.btnVolume.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnVolume.FlatAppearance.BorderSize = 0;
      this.btnVolume.Font = null;
      this.btnVolume.Name = "btnVolume";
      this.toolTipMain.SetToolTip(this.btnVolume, resources.GetString("btnVolume.ToolTip"));
      this.btnVolume.UseVisualStyleBackColor = false;
      this.btnVolume.Click += new System.EventHandler(this.btnVolume_Click);
      // 
      // btnSelectStage
      // 
      this.btnSelectStage.AccessibleDescription = null;
      this.btnSelectStage.AccessibleName = null;
      resources.ApplyResources(this.btnSelectStage, "btnSelectStage");
      this.btnSelectStage.BackColor = System.Drawing.Color.Transparent;
      this.btnSelectStage.BackgroundImage = null;
      this.btnSelectStage.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnSelectStage.FlatAppearance.BorderSize = 0;
      this.btnSelectStage.Font = null;
      this.btnSelectStage.Name = "btnSelectStage";
      this.toolTipMain.SetToolTip(this.btnSelectStage, resources.GetString("btnSelectStage.ToolTip"));
      this.btnSelectStage.UseVisualStyleBackColor = false;
      this.btnSelectStage.Click += new System.EventHandler(this.miSelectStaging_Click);
      // 
      // btnUndo
      // 
      this.btnUndo.AccessibleDescription = null;
      this.btnUndo.AccessibleName = null;
      resources.ApplyResources(this.btnUndo, "btnUndo");
      this.btnUndo.BackColor = System.Drawing.Color.Transparent;
      this.btnUndo.BackgroundImage = null;
      this.btnUndo.Cursor = System.Windows.Forms.Cursors.Hand;
      this.btnUndo.FlatAppearance.BorderSize = 0;
      this.btnUndo.Font = null;
      this.btnUndo.Name = "btnUndo";
      this.toolTipMain.SetToolTip(this.btnUndo, resources.GetString("btnUndo.ToolTip"));
      this.btnUndo.UseVisualStyleBackColor = false;
      this.btnUndo.Click += new System.EventHandler(this.btnUndo_Click);
      // 
      // panelView
      // 
      this.panelView.AccessibleDescription = null;
      this.panelView.AccessibleName = null;
      resources.ApplyResources(this.panelView, "panelView");
      this.panelView.BackColor = System.Drawing.Color.Black;
      this.panelView.BackgroundImage = null;
      this.panelView.Font = null;
      this.panelView.Name = "panelView";
      this.toolTipMain.SetToolTip(this.panelView, resources.GetString("panelView.ToolTip"));
      this.panelView.Click += new System.EventHandler(this.panelView_Click);
      // 
      // mainMenu
      // 
      this.mainMenu.AccessibleDescription = null;
      this.mainMenu.AccessibleName = null;
      resources.ApplyResources(this.mainMenu, "mainMenu");
      this.mainMenu.BackgroundImage = null;
      this.mainMenu.Font = null;
      this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHome,
            this.miFriends,
            this.miList,
            this.miDirectMessage,
            this.miUserHome,
            this.miSearch,
            this.miTrends,
            this.toolStripMenuItem1,
            this.showHistoryToolStripMenuItem,
            this.optionToolStripMenuItem,
            this.miSelectStaging,
            this.toolStripMenuItem2,
            this.miPlay,
            this.miPause,
            this.forwardToolStripMenuItem,
            this.nextToolStripMenuItem,
            this.rewindToolStripMenuItem,
            this.toolStripMenuItem3,
            this.resetToolStripMenuItem,
            this.miCheckUpdate,
            this.miAbout,
            this.miHelp,
            this.exitToolStripMenuItem});
      this.mainMenu.Name = "mainMenu";
      this.toolTipMain.SetToolTip(this.mainMenu, resources.GetString("mainMenu.ToolTip"));
      // 
      // miHome
      // 
      this.miHome.AccessibleDescription = null;
      this.miHome.AccessibleName = null;
      resources.ApplyResources(this.miHome, "miHome");
      this.miHome.BackgroundImage = null;
      this.miHome.Name = "miHome";
      this.miHome.ShortcutKeyDisplayString = null;
      this.miHome.Click += new System.EventHandler(this.friendsTimelineToolStripMenuItem_Click);
      // 
      // miFriends
      // 
      this.miFriends.AccessibleDescription = null;
      this.miFriends.AccessibleName = null;
      resources.ApplyResources(this.miFriends, "miFriends");
      this.miFriends.BackgroundImage = null;
      this.miFriends.Name = "miFriends";
      this.miFriends.ShortcutKeyDisplayString = null;
      this.miFriends.Click += new System.EventHandler(this.miFriendsRefresh);
      // 
      // miList
      // 
      this.miList.AccessibleDescription = null;
      this.miList.AccessibleName = null;
      resources.ApplyResources(this.miList, "miList");
      this.miList.BackgroundImage = null;
      this.miList.Name = "miList";
      this.miList.ShortcutKeyDisplayString = null;
      this.miList.Click += new System.EventHandler(this.miListRefresh);
      // 
      // miDirectMessage
      // 
      this.miDirectMessage.AccessibleDescription = null;
      this.miDirectMessage.AccessibleName = null;
      resources.ApplyResources(this.miDirectMessage, "miDirectMessage");
      this.miDirectMessage.BackgroundImage = null;
      this.miDirectMessage.Name = "miDirectMessage";
      this.miDirectMessage.ShortcutKeyDisplayString = null;
      this.miDirectMessage.Click += new System.EventHandler(this.directMessagesToolStripMenuItem_Click);
      // 
      // miUserHome
      // 
      this.miUserHome.AccessibleDescription = null;
      this.miUserHome.AccessibleName = null;
      resources.ApplyResources(this.miUserHome, "miUserHome");
      this.miUserHome.BackgroundImage = null;
      this.miUserHome.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inputUserNameToolStripMenuItem});
      this.miUserHome.Name = "miUserHome";
      this.miUserHome.ShortcutKeyDisplayString = null;
      // 
      // inputUserNameToolStripMenuItem
      // 
      this.inputUserNameToolStripMenuItem.AccessibleDescription = null;
      this.inputUserNameToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.inputUserNameToolStripMenuItem, "inputUserNameToolStripMenuItem");
      this.inputUserNameToolStripMenuItem.BackgroundImage = null;
      this.inputUserNameToolStripMenuItem.Name = "inputUserNameToolStripMenuItem";
      this.inputUserNameToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.inputUserNameToolStripMenuItem.Click += new System.EventHandler(this.inputUserNameToolStripMenuItem_Click);
      // 
      // miSearch
      // 
      this.miSearch.AccessibleDescription = null;
      this.miSearch.AccessibleName = null;
      resources.ApplyResources(this.miSearch, "miSearch");
      this.miSearch.BackgroundImage = null;
      this.miSearch.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.inputSearchKeywordToolStripMenuItem});
      this.miSearch.Name = "miSearch";
      this.miSearch.ShortcutKeyDisplayString = null;
      // 
      // inputSearchKeywordToolStripMenuItem
      // 
      this.inputSearchKeywordToolStripMenuItem.AccessibleDescription = null;
      this.inputSearchKeywordToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.inputSearchKeywordToolStripMenuItem, "inputSearchKeywordToolStripMenuItem");
      this.inputSearchKeywordToolStripMenuItem.BackgroundImage = null;
      this.inputSearchKeywordToolStripMenuItem.Name = "inputSearchKeywordToolStripMenuItem";
      this.inputSearchKeywordToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.inputSearchKeywordToolStripMenuItem.Click += new System.EventHandler(this.inputSearchKeywordToolStripMenuItem_Click);
      // 
      // miTrends
      // 
      this.miTrends.AccessibleDescription = null;
      this.miTrends.AccessibleName = null;
      resources.ApplyResources(this.miTrends, "miTrends");
      this.miTrends.BackgroundImage = null;
      this.miTrends.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dummyToolStripMenuItem});
      this.miTrends.Name = "miTrends";
      this.miTrends.ShortcutKeyDisplayString = null;
      this.miTrends.MouseHover += new System.EventHandler(this.miTrendsRefresh);
      this.miTrends.Click += new System.EventHandler(this.miTrendsRefresh);
      // 
      // dummyToolStripMenuItem
      // 
      this.dummyToolStripMenuItem.AccessibleDescription = null;
      this.dummyToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.dummyToolStripMenuItem, "dummyToolStripMenuItem");
      this.dummyToolStripMenuItem.BackgroundImage = null;
      this.dummyToolStripMenuItem.Name = "dummyToolStripMenuItem";
      this.dummyToolStripMenuItem.ShortcutKeyDisplayString = null;
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.AccessibleDescription = null;
      this.toolStripMenuItem1.AccessibleName = null;
      resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      // 
      // showHistoryToolStripMenuItem
      // 
      this.showHistoryToolStripMenuItem.AccessibleDescription = null;
      this.showHistoryToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.showHistoryToolStripMenuItem, "showHistoryToolStripMenuItem");
      this.showHistoryToolStripMenuItem.BackgroundImage = null;
      this.showHistoryToolStripMenuItem.Name = "showHistoryToolStripMenuItem";
      this.showHistoryToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.showHistoryToolStripMenuItem.Click += new System.EventHandler(this.showHistoryToolStripMenuItem_Click);
      // 
      // optionToolStripMenuItem
      // 
      this.optionToolStripMenuItem.AccessibleDescription = null;
      this.optionToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.optionToolStripMenuItem, "optionToolStripMenuItem");
      this.optionToolStripMenuItem.BackgroundImage = null;
      this.optionToolStripMenuItem.Name = "optionToolStripMenuItem";
      this.optionToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.optionToolStripMenuItem.Click += new System.EventHandler(this.optionToolStripMenuItem_Click);
      // 
      // miSelectStaging
      // 
      this.miSelectStaging.AccessibleDescription = null;
      this.miSelectStaging.AccessibleName = null;
      resources.ApplyResources(this.miSelectStaging, "miSelectStaging");
      this.miSelectStaging.BackgroundImage = null;
      this.miSelectStaging.Name = "miSelectStaging";
      this.miSelectStaging.ShortcutKeyDisplayString = null;
      this.miSelectStaging.Click += new System.EventHandler(this.miSelectStaging_Click);
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.AccessibleDescription = null;
      this.toolStripMenuItem2.AccessibleName = null;
      resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      // 
      // miPlay
      // 
      this.miPlay.AccessibleDescription = null;
      this.miPlay.AccessibleName = null;
      resources.ApplyResources(this.miPlay, "miPlay");
      this.miPlay.BackgroundImage = null;
      this.miPlay.Name = "miPlay";
      this.miPlay.ShortcutKeyDisplayString = null;
      this.miPlay.Click += new System.EventHandler(this.btnPlay_Click);
      // 
      // miPause
      // 
      this.miPause.AccessibleDescription = null;
      this.miPause.AccessibleName = null;
      resources.ApplyResources(this.miPause, "miPause");
      this.miPause.BackgroundImage = null;
      this.miPause.Name = "miPause";
      this.miPause.ShortcutKeyDisplayString = null;
      this.miPause.Click += new System.EventHandler(this.btnPause_Click);
      // 
      // forwardToolStripMenuItem
      // 
      this.forwardToolStripMenuItem.AccessibleDescription = null;
      this.forwardToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.forwardToolStripMenuItem, "forwardToolStripMenuItem");
      this.forwardToolStripMenuItem.BackgroundImage = null;
      this.forwardToolStripMenuItem.Name = "forwardToolStripMenuItem";
      this.forwardToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.forwardToolStripMenuItem.Click += new System.EventHandler(this.btnForward_Click);
      // 
      // nextToolStripMenuItem
      // 
      this.nextToolStripMenuItem.AccessibleDescription = null;
      this.nextToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.nextToolStripMenuItem, "nextToolStripMenuItem");
      this.nextToolStripMenuItem.BackgroundImage = null;
      this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
      this.nextToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.nextToolStripMenuItem.Click += new System.EventHandler(this.btnNext_Click);
      // 
      // rewindToolStripMenuItem
      // 
      this.rewindToolStripMenuItem.AccessibleDescription = null;
      this.rewindToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.rewindToolStripMenuItem, "rewindToolStripMenuItem");
      this.rewindToolStripMenuItem.BackgroundImage = null;
      this.rewindToolStripMenuItem.Name = "rewindToolStripMenuItem";
      this.rewindToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.rewindToolStripMenuItem.Click += new System.EventHandler(this.btnRewind_Click);
      // 
      // toolStripMenuItem3
      // 
      this.toolStripMenuItem3.AccessibleDescription = null;
      this.toolStripMenuItem3.AccessibleName = null;
      resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
      this.toolStripMenuItem3.Name = "toolStripMenuItem3";
      // 
      // resetToolStripMenuItem
      // 
      this.resetToolStripMenuItem.AccessibleDescription = null;
      this.resetToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.resetToolStripMenuItem, "resetToolStripMenuItem");
      this.resetToolStripMenuItem.BackgroundImage = null;
      this.resetToolStripMenuItem.Name = "resetToolStripMenuItem";
      this.resetToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.resetToolStripMenuItem.Click += new System.EventHandler(this.resetToolStripMenuItem_Click);
      // 
      // miCheckUpdate
      // 
      this.miCheckUpdate.AccessibleDescription = null;
      this.miCheckUpdate.AccessibleName = null;
      resources.ApplyResources(this.miCheckUpdate, "miCheckUpdate");
      this.miCheckUpdate.BackgroundImage = null;
      this.miCheckUpdate.Name = "miCheckUpdate";
      this.miCheckUpdate.ShortcutKeyDisplayString = null;
      this.miCheckUpdate.Click += new System.EventHandler(this.miCheckUpdate_Click);
      // 
      // miAbout
      // 
      this.miAbout.AccessibleDescription = null;
      this.miAbout.AccessibleName = null;
      resources.ApplyResources(this.miAbout, "miAbout");
      this.miAbout.BackgroundImage = null;
      this.miAbout.Name = "miAbout";
      this.miAbout.ShortcutKeyDisplayString = null;
      this.miAbout.Click += new System.EventHandler(this.miAbout_Click);
      // 
      // miHelp
      // 
      this.miHelp.AccessibleDescription = null;
      this.miHelp.AccessibleName = null;
      resources.ApplyResources(this.miHelp, "miHelp");
      this.miHelp.BackgroundImage = null;
      this.miHelp.Name = "miHelp";
      this.miHelp.ShortcutKeyDisplayString = null;
      this.miHelp.Click += new System.EventHandler(this.miHelp_Click);
      // 
      // exitToolStripMenuItem
      // 
      this.exitToolStripMenuItem.AccessibleDescription = null;
      this.exitToolStripMenuItem.AccessibleName = null;
      resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
      this.exitToolStripMenuItem.BackgroundImage = null;
      this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
      this.exitToolStripMenuItem.ShortcutKeyDisplayString = null;
      this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitClick);
      // 
      // labelCurrentMode
      // 
      this.labelCurrentMode.AccessibleDescription = null;
      this.labelCurrentMode.AccessibleName = null;
      resources.ApplyResources(this.labelCurrentMode, "labelCurrentMode");
      this.labelCurrentMode.AutoEllipsis = true;
      this.labelCurrentMode.BackColor = System.Drawing.Color.Transparent;
      this.labelCurrentMode.Font = null;
      this.labelCurrentMode.Name = "labelCurrentMode";
      this.toolTipMain.SetToolTip(this.labelCurrentMode, resources.GetString("labelCurrentMode.ToolTip"));
      // 
      // tbVolume
      // 
      this.tbVolume.AccessibleDescription = null;
      this.tbVolume.AccessibleName = null;
      resources.ApplyResources(this.tbVolume, "tbVolume");
      this.tbVolume.BackColor = System.Drawing.Color.White;
      this.tbVolume.BackgroundImage = null;
      this.tbVolume.Cursor = System.Windows.Forms.Cursors.Hand;
      this.tbVolume.Font = null;
      this.tbVolume.Maximum = 100;
      this.tbVolume.Name = "tbVolume";
      this.tbVolume.TabStop = false;
      this.tbVolume.TickStyle = System.Windows.Forms.TickStyle.None;
      this.toolTipMain.SetToolTip(this.tbVolume, resources.GetString("tbVolume.ToolTip"));
      this.tbVolume.Value = 100;
      this.tbVolume.ValueChanged += new System.EventHandler(this.tbVolume_ValueChanged);
      // 
      // lblT2vlogo
      // 
      this.lblT2vlogo.AccessibleDescription = null;
      this.lblT2vlogo.AccessibleName = null;
      resources.ApplyResources(this.lblT2vlogo, "lblT2vlogo");
      this.lblT2vlogo.Cursor = System.Windows.Forms.Cursors.Hand;
      this.lblT2vlogo.Font = null;
      this.lblT2vlogo.Name = "lblT2vlogo";
      this.toolTipMain.SetToolTip(this.lblT2vlogo, resources.GetString("lblT2vlogo.ToolTip"));
      this.lblT2vlogo.Click += new System.EventHandler(this.labelT2Vlogo_Click);
      // 
      // FormMain
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      this.ContextMenuStrip = this.mainMenu;
      this.Controls.Add(this.btnUndo);
      this.Controls.Add(this.btnSelectStage);
      this.Controls.Add(this.tbVolume);
      this.Controls.Add(this.buttonMinimize);
      this.Controls.Add(this.btnVolume);
      this.Controls.Add(this.btnHistory);
      this.Controls.Add(this.btnClose);
      this.Controls.Add(this.btnControlBox);
      this.Controls.Add(this.btnRewind);
      this.Controls.Add(this.btnPostBox);
      this.Controls.Add(this.panelView);
      this.Controls.Add(this.btnPlay);
      this.Controls.Add(this.btnPause);
      this.Controls.Add(this.labelCurrentMode);
      this.Controls.Add(this.btnNext);
      this.Controls.Add(this.btnForward);
      this.Controls.Add(this.lblT2vlogo);
      this.Font = null;
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormMain";
      this.toolTipMain.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.StyleChanged += new System.EventHandler(this.FormMain_StyleChanged);
      this.Deactivate += new System.EventHandler(this.FormMain_Deactivate);
      this.Load += new System.EventHandler(this.FormMain_Load);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseUp);
      this.Activated += new System.EventHandler(this.FormMain_Activated);
      this.Click += new System.EventHandler(this.FormMain_Click);
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseDown);
      this.Move += new System.EventHandler(this.FormMain_Move);
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
      this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormMain_MouseMove);
      this.mainMenu.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tbVolume)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    public System.Windows.Forms.Button btnUndo;

  }
}
