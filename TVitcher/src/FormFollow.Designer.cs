namespace TVitcher
{
  partial class FormFollow
  {
    public System.Windows.Forms.ListBox lbLists;
    public System.Windows.Forms.Label lblEmpty;
    public System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFollow));
      this.lbLists = new System.Windows.Forms.ListBox();
      this.lblEmpty = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lbLists
      // 
      this.lbLists.Location = new System.Drawing.Point(12, 12);
      this.lbLists.Name = "lbLists";
      this.lbLists.Size = new System.Drawing.Size(236, 160);
      // 
      // lblEmpty
      // 
      this.lblEmpty.Location = new System.Drawing.Point(20, 80);
      this.lblEmpty.Name = "lblEmpty";
      this.lblEmpty.Size = new System.Drawing.Size(220, 23);
      this.lblEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(92, 182);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(173, 182);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      // 
      // FormFollow
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(260, 217);
      this.Controls.Add(this.lblEmpty);
      this.Controls.Add(this.lbLists);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      resources.ApplyResources(this, "$this");
      this.Name = "FormFollow";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Load += new System.EventHandler(this.FormFollow_Load);
      this.ResumeLayout(false);
    }
  }
}
