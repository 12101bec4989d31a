namespace TVitcher
{
  partial class FormSplash
  {
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblVersion;

    private void InitializeComponent()
    {
      this.lblName = new System.Windows.Forms.Label();
      this.lblVersion = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblName
      // 
      this.lblName.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 24F, System.Drawing.FontStyle.Bold);
      this.lblName.ForeColor = System.Drawing.Color.White;
      this.lblName.Location = new System.Drawing.Point(0, 30);
      this.lblName.Name = "lblName";
      this.lblName.Size = new System.Drawing.Size(300, 45);
      this.lblName.Text = "TVitcher";
      this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // lblVersion
      // 
      this.lblVersion.ForeColor = System.Drawing.Color.White;
      this.lblVersion.Location = new System.Drawing.Point(0, 80);
      this.lblVersion.Name = "lblVersion";
      this.lblVersion.Size = new System.Drawing.Size(300, 20);
      this.lblVersion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // FormSplash
      // 
      this.BackColor = System.Drawing.Color.Black;
      this.ClientSize = new System.Drawing.Size(300, 130);
      this.Controls.Add(this.lblName);
      this.Controls.Add(this.lblVersion);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FormSplash";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "TVitcher";
      this.ResumeLayout(false);
    }
  }
}
