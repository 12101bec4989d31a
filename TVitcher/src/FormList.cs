using System;
using System.Windows.Forms;
using Renlarel.TwitterLibrary;

namespace TVitcher
{
  /// <summary>
  /// Lists the signed-in user's lists; SelectedList holds the chosen one in the "@owner/slug" form
  /// that TVitcherCore parses.
  /// </summary>
  public partial class FormList : Form
  {
    public FormMain FormMain;
    public string SelectedList;

    public FormList()
    {
      InitializeComponent();
    }

    private void FormList_Load(object sender, EventArgs e)
    {
      TwitterClient client = FormMain.Core.TwitterClient;
      foreach (List.Item item in client.userList(client.CurrentUser.ScreenName).Items)
        lbLists.Items.Add(item.FullName);
      lblEmpty.Text = texts.no_list;
      lblEmpty.Visible = lbLists.Items.Count == 0;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      SelectedList = (string)lbLists.SelectedItem;
    }
  }
}
