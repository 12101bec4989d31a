namespace TVitcher
{
  partial class FormTweetHistory
  {
    private System.ComponentModel.IContainer components = null;
    public System.Windows.Forms.ListView lvTweets;
    private System.Windows.Forms.ColumnHeader colScreenName;
    private System.Windows.Forms.ColumnHeader colText;
    private System.Windows.Forms.ColumnHeader colTime;
    private System.Windows.Forms.ImageList imageListIcons;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.lvTweets = new System.Windows.Forms.ListView();
      this.colScreenName = new System.Windows.Forms.ColumnHeader();
      this.colText = new System.Windows.Forms.ColumnHeader();
      this.colTime = new System.Windows.Forms.ColumnHeader();
      this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
      this.SuspendLayout();
      // 
      // lvTweets
      // 
      this.lvTweets.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colScreenName, this.colText, this.colTime });
      this.lvTweets.Dock = System.Windows.Forms.DockStyle.Fill;
      this.lvTweets.FullRowSelect = true;
      this.lvTweets.Name = "lvTweets";
      this.lvTweets.SmallImageList = this.imageListIcons;
      this.lvTweets.View = System.Windows.Forms.View.Details;
      this.colScreenName.Name = "colScreenName";
      this.colScreenName.Width = 110;
      this.colText.Name = "colText";
      this.colText.Width = 260;
      this.colTime.Name = "colTime";
      this.colTime.Width = 110;
      // 
      // imageListIcons
      // 
      this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imageListIcons.ImageSize = new System.Drawing.Size(24, 24);
      // 
      // FormTweetHistory
      // 
      this.ClientSize = new System.Drawing.Size(500, 300);
      this.Controls.Add(this.lvTweets);
      this.Name = "FormTweetHistory";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTweetHistory_FormClosing);
      this.Move += new System.EventHandler(this.FormTweetHistory_BoundsChanged);
      this.Resize += new System.EventHandler(this.FormTweetHistory_BoundsChanged);
      this.VisibleChanged += new System.EventHandler(this.FormTweetHistory_VisibleChanged);
      this.ResumeLayout(false);
    }
  }
}
