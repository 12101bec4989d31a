namespace TVitcher
{
  partial class FormConfig
  {
    private System.Windows.Forms.Label lblLanguage;
    public System.Windows.Forms.ComboBox cbLanguage;
    private System.Windows.Forms.Label lblDesign;
    public System.Windows.Forms.ComboBox cbDesign;
    private System.Windows.Forms.Label lblAutoMinimize;
    public System.Windows.Forms.ComboBox cbAutoMinimize;
    private System.Windows.Forms.Label lblPollingInterval;
    public System.Windows.Forms.ComboBox cbPollingInterval;
    private System.Windows.Forms.Label lblCountPerPage;
    public System.Windows.Forms.ComboBox cbCountPerPage;
    private System.Windows.Forms.Label lblRefreshRate;
    public System.Windows.Forms.ComboBox cbRefreshRate;
    public System.Windows.Forms.CheckBox cbTalkMinimum;
    public System.Windows.Forms.CheckBox cbCheckUpdate;
    public System.Windows.Forms.CheckBox cbPreFilter;
    private System.Windows.Forms.GroupBox grpLogin;
    public System.Windows.Forms.Label lblUser;
    public System.Windows.Forms.Button btnAuthorize;
    public System.Windows.Forms.TextBox tbAuthorizeUrl;
    private System.Windows.Forms.Label lblPin;
    public System.Windows.Forms.TextBox tbPin;
    public System.Windows.Forms.Button btnLogin;
    public System.Windows.Forms.Button btnLogout;
    public System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
      this.lblLanguage = new System.Windows.Forms.Label();
      this.cbLanguage = new System.Windows.Forms.ComboBox();
      this.lblDesign = new System.Windows.Forms.Label();
      this.cbDesign = new System.Windows.Forms.ComboBox();
      this.lblAutoMinimize = new System.Windows.Forms.Label();
      this.cbAutoMinimize = new System.Windows.Forms.ComboBox();
      this.lblPollingInterval = new System.Windows.Forms.Label();
      this.cbPollingInterval = new System.Windows.Forms.ComboBox();
      this.lblCountPerPage = new System.Windows.Forms.Label();
      this.cbCountPerPage = new System.Windows.Forms.ComboBox();
      this.lblRefreshRate = new System.Windows.Forms.Label();
      this.cbRefreshRate = new System.Windows.Forms.ComboBox();
      this.cbTalkMinimum = new System.Windows.Forms.CheckBox();
      this.cbCheckUpdate = new System.Windows.Forms.CheckBox();
      this.cbPreFilter = new System.Windows.Forms.CheckBox();
      this.grpLogin = new System.Windows.Forms.GroupBox();
      this.lblUser = new System.Windows.Forms.Label();
      this.btnAuthorize = new System.Windows.Forms.Button();
      this.tbAuthorizeUrl = new System.Windows.Forms.TextBox();
      this.lblPin = new System.Windows.Forms.Label();
      this.tbPin = new System.Windows.Forms.TextBox();
      this.btnLogin = new System.Windows.Forms.Button();
      this.btnLogout = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblLanguage
      // 
      resources.ApplyResources(this.lblLanguage, "lblLanguage");
      this.lblLanguage.Location = new System.Drawing.Point(12, 15);
      this.lblLanguage.Name = "lblLanguage";
      this.lblLanguage.Size = new System.Drawing.Size(150, 20);
      // 
      // cbLanguage
      // 
      this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbLanguage.Location = new System.Drawing.Point(170, 12);
      this.cbLanguage.Name = "cbLanguage";
      this.cbLanguage.Size = new System.Drawing.Size(150, 21);
      this.cbLanguage.Items.AddRange(new object[] { "English", "日本語" });
      // 
      // lblDesign
      // 
      resources.ApplyResources(this.lblDesign, "lblDesign");
      this.lblDesign.Location = new System.Drawing.Point(12, 43);
      this.lblDesign.Name = "lblDesign";
      this.lblDesign.Size = new System.Drawing.Size(150, 20);
      // 
      // cbDesign
      // 
      this.cbDesign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbDesign.Location = new System.Drawing.Point(170, 40);
      this.cbDesign.Name = "cbDesign";
      this.cbDesign.Size = new System.Drawing.Size(150, 21);
      this.cbDesign.Items.AddRange(new object[] { resources.GetString("cbDesign.Items"), resources.GetString("cbDesign.Items1") });
      // 
      // lblAutoMinimize
      // 
      resources.ApplyResources(this.lblAutoMinimize, "lblAutoMinimize");
      this.lblAutoMinimize.Location = new System.Drawing.Point(12, 71);
      this.lblAutoMinimize.Name = "lblAutoMinimize";
      this.lblAutoMinimize.Size = new System.Drawing.Size(150, 20);
      // 
      // cbAutoMinimize
      // 
      this.cbAutoMinimize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbAutoMinimize.Location = new System.Drawing.Point(170, 68);
      this.cbAutoMinimize.Name = "cbAutoMinimize";
      this.cbAutoMinimize.Size = new System.Drawing.Size(150, 21);
      // 
      // lblPollingInterval
      // 
      resources.ApplyResources(this.lblPollingInterval, "lblPollingInterval");
      this.lblPollingInterval.Location = new System.Drawing.Point(12, 99);
      this.lblPollingInterval.Name = "lblPollingInterval";
      this.lblPollingInterval.Size = new System.Drawing.Size(150, 20);
      // 
      // cbPollingInterval
      // 
      this.cbPollingInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbPollingInterval.Location = new System.Drawing.Point(170, 96);
      this.cbPollingInterval.Name = "cbPollingInterval";
      this.cbPollingInterval.Size = new System.Drawing.Size(150, 21);
      // 
      // lblCountPerPage
      // 
      resources.ApplyResources(this.lblCountPerPage, "lblCountPerPage");
      this.lblCountPerPage.Location = new System.Drawing.Point(12, 127);
      this.lblCountPerPage.Name = "lblCountPerPage";
      this.lblCountPerPage.Size = new System.Drawing.Size(150, 20);
      // 
      // cbCountPerPage
      // 
      this.cbCountPerPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbCountPerPage.Location = new System.Drawing.Point(170, 124);
      this.cbCountPerPage.Name = "cbCountPerPage";
      this.cbCountPerPage.Size = new System.Drawing.Size(150, 21);
      // 
      // lblRefreshRate
      // 
      resources.ApplyResources(this.lblRefreshRate, "lblRefreshRate");
      this.lblRefreshRate.Location = new System.Drawing.Point(12, 155);
      this.lblRefreshRate.Name = "lblRefreshRate";
      this.lblRefreshRate.Size = new System.Drawing.Size(150, 20);
      // 
      // cbRefreshRate
      // 
      this.cbRefreshRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbRefreshRate.Location = new System.Drawing.Point(170, 152);
      this.cbRefreshRate.Name = "cbRefreshRate";
      this.cbRefreshRate.Size = new System.Drawing.Size(150, 21);
      // 
      // cbTalkMinimum
      // 
      resources.ApplyResources(this.cbTalkMinimum, "cbTalkMinimum");
      this.cbTalkMinimum.Location = new System.Drawing.Point(12, 180);
      this.cbTalkMinimum.Name = "cbTalkMinimum";
      this.cbTalkMinimum.Size = new System.Drawing.Size(308, 20);
      // 
      // cbCheckUpdate
      // 
      resources.ApplyResources(this.cbCheckUpdate, "cbCheckUpdate");
      this.cbCheckUpdate.Location = new System.Drawing.Point(12, 204);
      this.cbCheckUpdate.Name = "cbCheckUpdate";
      this.cbCheckUpdate.Size = new System.Drawing.Size(308, 20);
      // 
      // cbPreFilter
      // 
      resources.ApplyResources(this.cbPreFilter, "cbPreFilter");
      this.cbPreFilter.Location = new System.Drawing.Point(12, 228);
      this.cbPreFilter.Name = "cbPreFilter";
      this.cbPreFilter.Size = new System.Drawing.Size(308, 20);
      // 
      // grpLogin
      // 
      resources.ApplyResources(this.grpLogin, "grpLogin");
      this.grpLogin.Location = new System.Drawing.Point(12, 258);
      this.grpLogin.Name = "grpLogin";
      this.grpLogin.Size = new System.Drawing.Size(308, 110);
      this.grpLogin.Controls.AddRange(new System.Windows.Forms.Control[] { this.lblUser, this.btnAuthorize, this.tbAuthorizeUrl, this.lblPin, this.tbPin, this.btnLogin, this.btnLogout });
      // 
      // lblUser
      // 
      this.lblUser.Location = new System.Drawing.Point(10, 20);
      this.lblUser.Name = "lblUser";
      this.lblUser.Size = new System.Drawing.Size(288, 20);
      // 
      // btnAuthorize
      // 
      resources.ApplyResources(this.btnAuthorize, "btnAuthorize");
      this.btnAuthorize.Location = new System.Drawing.Point(10, 42);
      this.btnAuthorize.Name = "btnAuthorize";
      this.btnAuthorize.Size = new System.Drawing.Size(130, 23);
      this.btnAuthorize.Click += new System.EventHandler(this.btnAuthorize_Click);
      // 
      // tbAuthorizeUrl
      // 
      this.tbAuthorizeUrl.Location = new System.Drawing.Point(146, 43);
      this.tbAuthorizeUrl.Name = "tbAuthorizeUrl";
      this.tbAuthorizeUrl.Size = new System.Drawing.Size(152, 20);
      this.tbAuthorizeUrl.ReadOnly = true;
      // 
      // lblPin
      // 
      resources.ApplyResources(this.lblPin, "lblPin");
      this.lblPin.Location = new System.Drawing.Point(10, 75);
      this.lblPin.Name = "lblPin";
      this.lblPin.Size = new System.Drawing.Size(40, 20);
      // 
      // tbPin
      // 
      this.tbPin.Location = new System.Drawing.Point(50, 72);
      this.tbPin.Name = "tbPin";
      this.tbPin.Size = new System.Drawing.Size(90, 20);
      // 
      // btnLogin
      // 
      resources.ApplyResources(this.btnLogin, "btnLogin");
      this.btnLogin.Location = new System.Drawing.Point(146, 70);
      this.btnLogin.Name = "btnLogin";
      this.btnLogin.Size = new System.Drawing.Size(74, 23);
      this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
      // 
      // btnLogout
      // 
      resources.ApplyResources(this.btnLogout, "btnLogout");
      this.btnLogout.Location = new System.Drawing.Point(224, 70);
      this.btnLogout.Name = "btnLogout";
      this.btnLogout.Size = new System.Drawing.Size(74, 23);
      this.btnLogout.Click += new System.EventHandler(this.btnLogout_Click);
      // 
      // btnOK
      // 
      this.btnOK.Text = "OK";
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(164, 378);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(245, 378);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      // 
      // FormConfig
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(332, 413);
      this.Controls.Add(this.lblLanguage);
      this.Controls.Add(this.cbLanguage);
      this.Controls.Add(this.lblDesign);
      this.Controls.Add(this.cbDesign);
      this.Controls.Add(this.lblAutoMinimize);
      this.Controls.Add(this.cbAutoMinimize);
      this.Controls.Add(this.lblPollingInterval);
      this.Controls.Add(this.cbPollingInterval);
      this.Controls.Add(this.lblCountPerPage);
      this.Controls.Add(this.cbCountPerPage);
      this.Controls.Add(this.lblRefreshRate);
      this.Controls.Add(this.cbRefreshRate);
      this.Controls.Add(this.cbTalkMinimum);
      this.Controls.Add(this.cbCheckUpdate);
      this.Controls.Add(this.cbPreFilter);
      this.Controls.Add(this.grpLogin);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      resources.ApplyResources(this, "$this");
      this.Name = "FormConfig";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Load += new System.EventHandler(this.FormConfig_Load);
      this.ResumeLayout(false);
    }
  }
}
