namespace TVitcher
{
  partial class FormSelectScenario
  {
    private System.ComponentModel.IContainer components = null;
    public System.Windows.Forms.ListView lvStages;
    private System.Windows.Forms.ImageList imageListStages;
    public System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Button btnCancel;

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectScenario));
      this.lvStages = new System.Windows.Forms.ListView();
      this.imageListStages = new System.Windows.Forms.ImageList(this.components);
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // lvStages
      // 
      this.lvStages.HideSelection = false;
      this.lvStages.LargeImageList = this.imageListStages;
      this.lvStages.Location = new System.Drawing.Point(12, 12);
      this.lvStages.MultiSelect = false;
      this.lvStages.Name = "lvStages";
      this.lvStages.Size = new System.Drawing.Size(396, 220);
      // 
      // imageListStages
      // 
      this.imageListStages.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.imageListStages.ImageSize = new System.Drawing.Size(96, 72);
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.btnOK.Location = new System.Drawing.Point(252, 242);
      this.btnOK.Name = "btnOK";
      this.btnOK.Size = new System.Drawing.Size(75, 23);
      this.btnOK.Text = "OK";
      // 
      // btnCancel
      // 
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnCancel.Location = new System.Drawing.Point(333, 242);
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Size = new System.Drawing.Size(75, 23);
      // 
      // FormSelectScenario
      // 
      this.AcceptButton = this.btnOK;
      this.CancelButton = this.btnCancel;
      this.ClientSize = new System.Drawing.Size(420, 277);
      this.Controls.Add(this.lvStages);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      resources.ApplyResources(this, "$this");
      this.Name = "FormSelectScenario";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.ResumeLayout(false);
    }
  }
}
