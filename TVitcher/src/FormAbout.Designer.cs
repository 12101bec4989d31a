namespace TVitcher
{
  partial class FormAbout
  {
    public System.Windows.Forms.Label lblVersion;
    private System.Windows.Forms.Button btnOK;

    private void InitializeComponent()
    {
      this.lblVersion = new System.Windows.Forms.Label();
      this.btnOK = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lblVersion
      // 
      this.lblVersion.Location = new System.Drawing.Point(12, 20);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(236, 23);
      this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(92, 56);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.Text = "OK";
      // 
      // FormAbout
      // 
      this.AcceptButton = this.btnOK;
      this.ClientSize = new System.Drawing.Size(260, 92);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.btnOK);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormAbout";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "TVitcher";
      this.ResumeLayout(false);
    }
  }
}
