/*
 * Holds one row of the tree: its model item, the parent link and depth, and the child nodes loaded
 * so far. The expand and select flags are internal fields that the owning tree writes. The public
 * setters only call the tree's SetExpanded and SetSelected. Path walks the parent links up to the
 * hidden root to build the item sequence.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Aga.Controls.Tree
{
    /// <summary>A row of a TreeViewAdv: the model item in Tag, its parent (a hidden root at the top) and its loaded children.</summary>
    public class TreeNodeAdv
    {
        internal readonly List<TreeNodeAdv> children = new List<TreeNodeAdv>();
        internal bool childrenLoaded;
        internal bool expanded;
        internal bool selected;
        private readonly TreeViewAdv tree;

        internal TreeNodeAdv(TreeViewAdv tree, TreeNodeAdv parent, object tag, bool isLeaf)
        {
            this.tree = tree;
            Parent = parent;
            Tag = tag;
            IsLeaf = isLeaf;
            // The hidden root has no parent and gets -1, so its children are at level 0 and their
            // children at level 1.
            Level = parent == null ? -1 : parent.Level + 1;
        }

        public object Tag { get; private set; }

        public TreeNodeAdv Parent { get; private set; }

        public ReadOnlyCollection<TreeNodeAdv> Children
        {
            get { return children.AsReadOnly(); }
        }

        public bool IsLeaf { get; private set; }

        public int Level { get; private set; }

        public bool IsExpanded
        {
            get { return expanded; }
            set { tree.SetExpanded(this, value); }
        }

        public bool IsSelected
        {
            get { return selected; }
            set { tree.SetSelected(this, value); }
        }

        /// <summary>The tree path of this node's item, from the top of the model.</summary>
        internal TreePath Path
        {
            get
            {
                List<object> items = new List<object>();
                // The loop stops at the node whose Parent is null, so the root's Tag is left out.
                // Insert(0) puts the topmost item first: node C under B under A gives [A, B, C],
                // and the root itself gives an empty path.
                for (TreeNodeAdv node = this; node != null && node.Parent != null; node = node.Parent) items.Insert(0, node.Tag);
                return new TreePath(items.ToArray());
            }
        }

        public override string ToString()
        {
            // A node whose Tag is null returns null rather than an empty string.
            return Tag == null ? null : Tag.ToString();
        }
    }
}
