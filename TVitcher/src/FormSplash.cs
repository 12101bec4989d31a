using System;
using System.Windows.Forms;

namespace TVitcher
{
  /// <summary>
  /// Shown by Program.ShowSplash while the main window is built; Program closes it when the
  /// application first becomes idle.
  /// </summary>
  public partial class FormSplash : Form
  {
    public FormSplash()
    {
      InitializeComponent();
      lblVersion.Text = Config.CurrentVersion().ToString();
    }
  }
}
