/*
 * Picks one of the signed-in user's friends: Load fetches them through FormMain's core client and
 * lists their screen names in fetch order, and OK maps the selected row back into that list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renlarel.TwitterLibrary;

namespace TVitcher
{
  /// <summary>
  /// Lists the signed-in user's friends; SelectedUser is the chosen one, or null.
  /// </summary>
  public partial class FormFollow : Form
  {
    /// <summary>
    /// Must be set before the form is shown, since Load reads its Core.
    /// </summary>
    public FormMain FormMain;
    public User SelectedUser;
    private List<User> friends;

    public FormFollow()
    {
      InitializeComponent();
    }

    private void FormFollow_Load(object sender, EventArgs e)
    {
      TwitterClient client = FormMain.Core.TwitterClient;
      friends = client.friends(client.CurrentUser.ScreenName);
      foreach (User user in friends)
        lbLists.Items.Add(user.ScreenName);
      lblEmpty.Text = texts.no_friends;
      lblEmpty.Visible = friends.Count == 0;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // Index -1 means nothing selected and gives null.
      SelectedUser = lbLists.SelectedIndex < 0 ? null : friends[lbLists.SelectedIndex];
    }
  }
}
