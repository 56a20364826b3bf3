/*
 * Draws and hit-tests a tree of rows taken from an ITreeModel. Each row is a TreeNodeAdv under a
 * hidden root. LoadChildren fetches a node's children once, the first time the node is expanded,
 * and UpdateRows rebuilds the flat rows list after each expand or collapse. Painting and mouse hit
 * tests both index that list, so row i spans i × RowHeight to (i+1) × RowHeight in scrolled
 * content coordinates. Setting Model, or a StructureChanged from it, discards every node and the
 * selection and starts over.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Aga.Controls.Tree.NodeControls;

namespace Aga.Controls.Tree
{
    /// <summary>A column of a TreeViewAdv; the first one holds the tree.</summary>
    public class TreeColumn
    {
        public TreeColumn(string header, int width)
        {
            Header = header;
            Width = width;
        }

        public string Header { get; set; }

        public int Width { get; set; }
    }

    /// <summary>
    /// A tree of the items of an ITreeModel: rows that expand and collapse (children are loaded
    /// when a row is first expanded), single or multiple selection, and a three-state check box
    /// for each NodeCheckBox in NodeControls. MouseDown is raised after the click has selected the
    /// row and toggled its check box; a click on the expander only expands or collapses.
    /// </summary>
    public class TreeViewAdv : ScrollableControl
    {
        /// <summary>
        /// Indent is both the width of one tree level and the width of the expander column. Check
        /// boxes are 13 pixels square.
        /// </summary>
        private const int Indent = 16, CheckBoxSize = 13;
        private ITreeModel model;
        private TreeNodeAdv root;
        /// <summary>
        /// Nodes in the order they were selected; the last one is SelectedNode.
        /// </summary>
        private readonly List<TreeNodeAdv> selection = new List<TreeNodeAdv>();
        /// <summary>
        /// Visible rows from top to bottom: the root's children, each followed by its own rows when
        /// it is expanded.
        /// </summary>
        private readonly List<TreeNodeAdv> rows = new List<TreeNodeAdv>();

        public TreeViewAdv()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            AutoScroll = true;
            Columns = new List<TreeColumn> { new TreeColumn("", 200) };
            NodeControls = new List<NodeControl>();
            RowHeight = 18;
            // The hidden root has no item, so its Path is empty, and that empty path asks the
            // model for the top rows.
            root = new TreeNodeAdv(this, null, null, false);
        }

        public List<TreeColumn> Columns { get; private set; }

        public List<NodeControl> NodeControls { get; private set; }

        public TreeSelectionMode SelectionMode { get; set; }

        public int RowHeight { get; set; }

        public event EventHandler SelectionChanged;

        public ITreeModel Model
        {
            get { return model; }
            set
            {
                // Only StructureChanged is followed. The handler moves with the model, so a
                // replaced model no longer rebuilds this tree.
                if (model != null) model.StructureChanged -= model_StructureChanged;
                model = value;
                if (model != null) model.StructureChanged += model_StructureChanged;
                Rebuild();
            }
        }

        public TreeNodeAdv Root
        {
            get { return root; }
        }

        public TreeNodeAdv SelectedNode
        {
            get { return selection.Count > 0 ? selection[selection.Count - 1] : null; }
        }

        public ReadOnlyCollection<TreeNodeAdv> SelectedNodes
        {
            get { return selection.AsReadOnly(); }
        }

        /// <summary>The row that was clicked or selected last.</summary>
        public TreeNodeAdv CurrentNode { get; private set; }

        /// <summary>Every loaded row, parents before their children; the hidden root is left out.</summary>
        public IEnumerable<TreeNodeAdv> AllNodes
        {
            get
            {
                Stack<TreeNodeAdv> pending = new Stack<TreeNodeAdv>();
                // Children are pushed last-first so the first child is popped next, which gives
                // depth-first order: A, A1, A2, B.
                for (int i = root.children.Count - 1; i >= 0; i--) pending.Push(root.children[i]);
                while (pending.Count > 0)
                {
                    TreeNodeAdv node = pending.Pop();
                    yield return node;
                    for (int i = node.children.Count - 1; i >= 0; i--) pending.Push(node.children[i]);
                }
            }
        }

        private void model_StructureChanged(object sender, TreePathEventArgs e)
        {
            Rebuild();
        }

        /// <summary>Loads the top rows again and expands each of them.</summary>
        private void Rebuild()
        {
            root = new TreeNodeAdv(this, null, null, false);
            selection.Clear();
            CurrentNode = null;
            LoadChildren(root);
            // Expanding each top row loads its children as well, so a single top item opens
            // already showing its contents.
            foreach (TreeNodeAdv top in root.children) SetExpanded(top, true);
            UpdateRows();
        }

        private void LoadChildren(TreeNodeAdv node)
        {
            // Loading happens once per node. Collapsing keeps the children, so expanding again
            // shows the same items without asking the model. With no model, nothing loads.
            if (node.childrenLoaded || model == null) return;
            node.childrenLoaded = true;
            TreePath path = node.Path;
            foreach (object item in model.GetChildren(path))
            {
                object[] childPath = new object[path.FullPath.Length + 1];
                path.FullPath.CopyTo(childPath, 0);
                childPath[childPath.Length - 1] = item;
                // IsLeaf is asked with the child's own full path, built by copying the parent's
                // path and appending the item: a child of [Top] gets [Top, item].
                node.children.Add(new TreeNodeAdv(this, node, item, model.IsLeaf(new TreePath(childPath))));
            }
        }

        internal void SetExpanded(TreeNodeAdv node, bool expand)
        {
            if (expand) LoadChildren(node);
            // A leaf never counts as expanded, even when it is asked to expand.
            node.expanded = expand && !node.IsLeaf;
            UpdateRows();
        }

        internal void SetSelected(TreeNodeAdv node, bool select)
        {
            // Selecting a node that is already selected returns at once and raises no event.
            if (select && !selection.Contains(node))
            {
                // In Single mode the earlier selection is cleared without an event of its own, so
                // one SelectionChanged covers the whole change.
                if (SelectionMode == TreeSelectionMode.Single) ClearSelection();
                selection.Add(node);
                CurrentNode = node;
            }
            else if (!select) selection.Remove(node);
            else return;
            node.selected = select;
            Invalidate();
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        private void ClearSelection()
        {
            foreach (TreeNodeAdv node in selection) node.selected = false;
            selection.Clear();
        }

        private void UpdateRows()
        {
            rows.Clear();
            AddVisible(root);
            // The scroll area is as wide as the first column and as tall as all the rows: 25 rows
            // at 18 pixels give 450.
            AutoScrollMinSize = new Size(Columns[0].Width, rows.Count * RowHeight);
            Invalidate();
        }

        private void AddVisible(TreeNodeAdv parent)
        {
            foreach (TreeNodeAdv node in parent.children)
            {
                rows.Add(node);
                if (node.expanded) AddVisible(node);
            }
        }

        private int CheckBoxLeft(TreeNodeAdv node)
        {
            // Level × Indent for the expander, one more Indent, then 2 pixels: 18 at level 0 and
            // 34 at level 1. OnPaint draws the box at this same x.
            return node.Level * Indent + Indent + 2;
        }

        private static PropertyInfo CheckProperty(TreeNodeAdv node, NodeControl control)
        {
            // The property is looked up by name on the item's runtime type. An item without that
            // property gets null and shows no check box.
            return node.Tag == null || control.DataPropertyName == null ? null : node.Tag.GetType().GetProperty(control.DataPropertyName);
        }

        private NodeCheckBox CheckBoxControl
        {
            get { return NodeControls.Find(c => c is NodeCheckBox) as NodeCheckBox; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // AutoScrollPosition is zero or negative, so translating by it moves the content up
            // and left by the scrolled amount.
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            NodeCheckBox checkBox = CheckBoxControl;
            for (int i = 0; i < rows.Count; i++)
            {
                TreeNodeAdv node = rows[i];
                int top = i * RowHeight, x = node.Level * Indent;
                if (!node.IsLeaf)
                {
                    // A 9-pixel box centred in the row: with RowHeight 18 it starts 4 pixels down.
                    Rectangle box = new Rectangle(x + 3, top + (RowHeight - 9) / 2, 9, 9);
                    g.DrawRectangle(SystemPens.ControlDark, box);
                    g.DrawLine(SystemPens.ControlText, box.Left + 2, box.Top + 4, box.Right - 2, box.Top + 4);
                    // The horizontal stroke is always drawn; for a collapsed row the vertical
                    // stroke turns it into a plus.
                    if (!node.expanded) g.DrawLine(SystemPens.ControlText, box.Left + 4, box.Top + 2, box.Left + 4, box.Bottom - 2);
                }
                x += Indent;
                PropertyInfo property = checkBox == null ? null : CheckProperty(node, checkBox);
                if (property != null)
                {
                    CheckState state = (CheckState)property.GetValue(node.Tag, null);
                    Rectangle box = new Rectangle(x + 2, top + (RowHeight - CheckBoxSize) / 2, CheckBoxSize, CheckBoxSize);
                    ControlPaint.DrawCheckBox(g, box, (state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
                    // Indeterminate is drawn as an unchecked box with a dark 7-pixel square inside
                    // (13 minus 3 on each side).
                    if (state == CheckState.Indeterminate)
                        g.FillRectangle(SystemBrushes.ControlDarkDark, Rectangle.Inflate(box, -3, -3));
                    x += CheckBoxSize + 6;
                }
                // The width is clamped at zero when deep indentation runs past the first column's
                // width.
                Rectangle textBox = new Rectangle(x, top, Math.Max(0, Columns[0].Width - x), RowHeight);
                if (node.selected) g.FillRectangle(SystemBrushes.Highlight, textBox);
                TextRenderer.DrawText(g, DisplayText(node), Font, textBox, node.selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        /// <summary>A row shows the last part of its item's text (a path shows its file or folder name).</summary>
        private static string DisplayText(TreeNodeAdv node)
        {
            string text = node.ToString() ?? "";
            // Trailing separators are dropped first, so "/X/sub/" shows "sub". A drive root such
            // as "C:\" has no separator left after trimming and shows its full text.
            string trimmed = text.TrimEnd('\\', '/');
            int cut = trimmed.LastIndexOfAny(new[] { '\\', '/' });
            return cut >= 0 && cut < trimmed.Length - 1 ? trimmed.Substring(cut + 1) : text;
        }

        public TreeNodeAdv GetNodeAt(Point point)
        {
            // Subtracting the zero-or-negative scroll position turns a control y into a content y:
            // scrolled by 36 pixels, a click at y 10 gives 46 / 18 = row 2.
            int row = (point.Y - AutoScrollPosition.Y) / RowHeight;
            // A point above the control, or below the last row, gives null.
            return point.Y >= 0 && row < rows.Count ? rows[row] : null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            TreeNodeAdv node = GetNodeAt(e.Location);
            if (node != null)
            {
                int x = e.X - AutoScrollPosition.X;
                int expanderLeft = node.Level * Indent;
                NodeCheckBox checkBox = CheckBoxControl;
                PropertyInfo property = checkBox == null ? null : CheckProperty(node, checkBox);
                // A click in the expander column of a row with children only toggles that row.
                // Selection and check state stay as they were, and MouseDown is still raised.
                if (!node.IsLeaf && x >= expanderLeft && x < expanderLeft + Indent)
                {
                    SetExpanded(node, !node.expanded);
                    base.OnMouseDown(e);
                    return;
                }
                // Only a left click in the 17-pixel band starting at CheckBoxLeft toggles the box.
                // Checked becomes Unchecked, and Unchecked or Indeterminate becomes Checked. The
                // new value is written to the item before MouseDown is raised.
                if (property != null && e.Button == MouseButtons.Left && x >= CheckBoxLeft(node) && x < CheckBoxLeft(node) + CheckBoxSize + 4)
                {
                    CheckState state = (CheckState)property.GetValue(node.Tag, null);
                    property.SetValue(node.Tag, state == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked, null);
                }
                // Ctrl+click toggles one row when a multiple mode is set. A plain click leaves a
                // lone selected row as it is; otherwise it cuts the selection down to the clicked
                // row.
                if ((ModifierKeys & Keys.Control) == Keys.Control && SelectionMode != TreeSelectionMode.Single)
                    SetSelected(node, !node.selected);
                else if (!node.selected || selection.Count > 1)
                {
                    ClearSelection();
                    SetSelected(node, true);
                }
                CurrentNode = node;
            }
            // Raised after the selection and check changes, so a MouseDown handler reads the
            // updated SelectedNode and item state.
            base.OnMouseDown(e);
            Invalidate();
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            TreeNodeAdv node = GetNodeAt(e.Location);
            if (node != null && !node.IsLeaf) SetExpanded(node, !node.expanded);
            base.OnMouseDoubleClick(e);
        }
    }
}
