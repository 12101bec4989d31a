using System;
using System.Windows.Forms;

namespace TVitcher
{
  /// <summary>
  /// Shows the application name and the version Config.CurrentVersion reports.
  /// </summary>
  public partial class FormAbout : Form
  {
    public FormAbout()
    {
      InitializeComponent();
      lblVersion.Text = Config.AppName + " " + Config.CurrentVersion();
    }
  }
}
