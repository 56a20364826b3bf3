/*
 * A path is a fixed array of model items from the top down. An empty array stands for the top of
 * the model, whose children are the top rows. The two event-argument classes carry such a path,
 * and node events add the affected children.
 */
using System;

namespace Aga.Controls.Tree
{
    /// <summary>The items from the top of a tree model down to one item; empty for the top itself.</summary>
    public class TreePath
    {
        public static readonly TreePath Empty = new TreePath();

        private readonly object[] path;

        public TreePath()
        {
            path = new object[0];
        }

        public TreePath(object node)
        {
            path = new[] { node };
        }

        public TreePath(object[] path)
        {
            // The array is kept as given, so the caller's array and FullPath are the same object.
            this.path = path;
        }

        public object[] FullPath
        {
            get { return path; }
        }

        public object LastNode
        {
            // Null for an empty path, which the models read as "the top".
            get { return path.Length > 0 ? path[path.Length - 1] : null; }
        }

        public bool IsEmpty()
        {
            return path.Length == 0;
        }
    }

    public class TreePathEventArgs : EventArgs
    {
        public TreePathEventArgs(TreePath path)
        {
            Path = path;
        }

        public TreePath Path { get; private set; }
    }

    public class TreeModelEventArgs : TreePathEventArgs
    {
        public TreeModelEventArgs(TreePath parent, object[] children) : base(parent)
        {
            Children = children;
        }

        public object[] Children { get; private set; }
    }
}
