namespace TVitcher
{
  partial class FormPost
  {
    public System.Windows.Forms.TextBox tbTweetText;
    public System.Windows.Forms.Label lblLength;
    public System.Windows.Forms.Button btnPostTweet;

    private void InitializeComponent()
    {
      this.tbTweetText = new System.Windows.Forms.TextBox();
      this.lblLength = new System.Windows.Forms.Label();
      this.btnPostTweet = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // tbTweetText
      // 
      this.tbTweetText.Location = new System.Drawing.Point(19, 19);
      this.tbTweetText.Multiline = true;
      this.tbTweetText.Name = "tbTweetText";
      this.tbTweetText.Size = new System.Drawing.Size(267, 57);
      this.tbTweetText.TextChanged += new System.EventHandler(this.tbTweetText_TextChanged);
      // 
      // lblLength
      // 
      this.lblLength.BackColor = System.Drawing.Color.Transparent;
      this.lblLength.Location = new System.Drawing.Point(52, 83);
      this.lblLength.Name = "lblLength";
      this.lblLength.Size = new System.Drawing.Size(150, 15);
      // 
      // btnPostTweet
      // 
      this.btnPostTweet.Location = new System.Drawing.Point(214, 78);
      this.btnPostTweet.Name = "btnPostTweet";
      this.btnPostTweet.Size = new System.Drawing.Size(72, 23);
      this.btnPostTweet.Text = "Tweet";
      this.btnPostTweet.Click += new System.EventHandler(this.btnPostTweet_Click);
      // 
      // FormPost
      // 
      this.ClientSize = new System.Drawing.Size(302, 103);
      this.Controls.Add(this.tbTweetText);
      this.Controls.Add(this.lblLength);
      this.Controls.Add(this.btnPostTweet);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Name = "FormPost";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.Text = "TVitcher";
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
