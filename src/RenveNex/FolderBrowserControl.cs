using System.Windows.Forms;
using Aga.Controls.Tree;

namespace RenveNex
{
    /// <summary>The local computer's drives, folders and files, several of which can be selected.</summary>
    public class FolderBrowserControl : UserControl
    {
        public TreeViewAdv _tree;

        public FolderBrowserControl()
        {
            _tree = new TreeViewAdv { Name = "_tree", Dock = DockStyle.Fill, SelectionMode = TreeSelectionMode.Multi };
            _tree.Model = new SortedTreeModel(new FolderBrowserModel(FolderBrowserModel.FolderBrowser.IsForSystemBrowser));
            Controls.Add(_tree);
        }
    }
}
