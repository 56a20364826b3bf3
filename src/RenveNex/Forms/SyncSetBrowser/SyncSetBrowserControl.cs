using System.Windows.Forms;
using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;

namespace RenveNex.Forms.SyncSetBrowser
{
    /// <summary>The selective-sync folder tree: a TreeViewAdv with a check box for each folder.</summary>
    public class SyncSetBrowserControl : UserControl
    {
        public TreeViewAdv _tree;

        public SyncSetBrowserControl()
        {
            _tree = new TreeViewAdv { Name = "_tree", Dock = DockStyle.Fill };
            _tree.NodeControls.Add(new NodeCheckBox("IsChecked"));
            Controls.Add(_tree);
        }
    }
}
