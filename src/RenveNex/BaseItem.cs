using System.Windows.Forms;

namespace RenveNex
{
    /// <summary>
    /// An item of a folder tree: a server folder of the sync folder ("ProductName\A\B") or a
    /// local file, folder or drive (its full path), with its check state.
    /// </summary>
    public class BaseItem
    {
        private readonly string itemPath;

        public BaseItem(string itemPath, BaseItem parent, bool isRootNode)
        {
            this.itemPath = itemPath;
            Parent = parent;
            IsRootNode = isRootNode;
        }

        public CheckState IsChecked { get; set; }

        public CheckState PreviousChecked { get; set; }

        public bool IsRootNode { get; private set; }

        public BaseItem Parent { get; private set; }

        public override string ToString()
        {
            return itemPath;
        }
    }
}
