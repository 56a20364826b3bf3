/*
 * Wraps another tree model and gives the view the same items, sorted. The wrapper subscribes to
 * the inner model's four events and raises each again with itself as sender, so a view attached to
 * the wrapper still hears the inner model's changes. IsLeaf passes straight through, and only
 * GetChildren does any work of its own.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aga.Controls.Tree
{
    /// <summary>Passes another model on, with each item's children sorted by their text.</summary>
    public class SortedTreeModel : ITreeModel
    {
        private readonly ITreeModel innerModel;

        public SortedTreeModel(ITreeModel innerModel)
        {
            this.innerModel = innerModel;
            innerModel.NodesChanged += (sender, e) => { if (NodesChanged != null) NodesChanged(this, e); };
            innerModel.NodesInserted += (sender, e) => { if (NodesInserted != null) NodesInserted(this, e); };
            innerModel.NodesRemoved += (sender, e) => { if (NodesRemoved != null) NodesRemoved(this, e); };
            innerModel.StructureChanged += (sender, e) => { if (StructureChanged != null) StructureChanged(this, e); };
        }

        public IComparer Comparer { get; set; }

        public IEnumerable GetChildren(TreePath treePath)
        {
            List<object> children = new List<object>();
            // The inner sequence is copied into a new list, so sorting never reorders the inner
            // model's own collection.
            foreach (object child in innerModel.GetChildren(treePath)) children.Add(child);
            // Without a Comparer, siblings are ordered by ToString, ignoring case under the
            // current culture: "b.txt" and "A.txt" come out as "A.txt", "b.txt".
            if (Comparer != null) children.Sort(Comparer.Compare);
            else children.Sort((a, b) => string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase));
            return children;
        }

        public bool IsLeaf(TreePath treePath)
        {
            return innerModel.IsLeaf(treePath);
        }

        public event EventHandler<TreeModelEventArgs> NodesChanged;
        public event EventHandler<TreeModelEventArgs> NodesInserted;
        public event EventHandler<TreeModelEventArgs> NodesRemoved;
        public event EventHandler<TreePathEventArgs> StructureChanged;
    }
}
