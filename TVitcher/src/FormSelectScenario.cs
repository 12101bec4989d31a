using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TVitcher
{
  /// <summary>
  /// Offers each FIL stage of Config.FILs and the built-in various-places stage. The name it
  /// returns is the one TVitcherCore.ChangeStage looks up: a FIL's name gives ScenarioFILBase, and
  /// VariousPlaces, which no FIL has, gives ScenarioVariousPlaces.
  /// </summary>
  public partial class FormSelectScenario : Form
  {
    public const string VariousPlaces = "various_places";

    public FormSelectScenario()
    {
      InitializeComponent();
    }

    public void setSelectedStage(TVitcherCore core)
    {
      foreach (FILItem fil in core.Config.FILs)
      {
        // Image.FromFile does not map the backslash path, so the icon is read through a stream.
        using (Stream s = File.OpenRead(fil.Icon))
          imageListStages.Images.Add(new Bitmap(Image.FromStream(s)));
        addStage(fil.Name, core.Config.LanguageMode == LanguageModes.English ? fil.EnglishCaption : fil.Caption);
      }
      imageListStages.Images.Add(various_places.various_screenshot);
      addStage(VariousPlaces, texts.various_places_caption);
      string current = core.Config.FILs.exists(core.Config.Stage) ? core.Config.Stage : VariousPlaces;
      foreach (ListViewItem item in lvStages.Items)
        item.Selected = (string)item.Tag == current;
    }

    private void addStage(string name, string caption)
    {
      ListViewItem item = lvStages.Items.Add(caption, imageListStages.Images.Count - 1);
      item.Tag = name;
    }

    public string getSelectedStage()
    {
      return lvStages.SelectedItems.Count > 0 ? (string)lvStages.SelectedItems[0].Tag : VariousPlaces;
    }
  }
}
