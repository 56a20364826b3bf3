/*
 * Contract for tree data: children and leaf status are requested by TreePath, and four events
 * report changed, inserted or removed nodes or structure changes.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Aga.Controls.Tree
{
	public interface ITreeModel
	{
		IEnumerable GetChildren(TreePath treePath);

		bool IsLeaf(TreePath treePath);

		event EventHandler<TreeModelEventArgs> NodesChanged;
		event EventHandler<TreeModelEventArgs> NodesInserted;
		event EventHandler<TreeModelEventArgs> NodesRemoved;
		event EventHandler<TreePathEventArgs> StructureChanged;
	}
}
