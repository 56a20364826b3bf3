/*
 * Shows a borderless dialog with a folder tree whose tri-state check boxes choose which folders
 * sync to this computer, and turns those choices into a per-user map from relative folder paths to
 * status strings. LoadTree reads the saved lists, builds the tree and seeds the check states. A
 * mouse handler then pushes each changed check down to the descendants and up to the ancestors. On
 * OK, pbOK_Click walks all nodes and edits the static uncheckedDictionary; after a Yes
 * confirmation it writes the map, notifies the service over a named pipe and signals a reset
 * event. The rest draws the custom chrome, handles dragging and resizing through window messages,
 * and shrinks fonts above 96 DPI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

using Aga.Controls.Tree;
using Aga.Controls.Tree.NodeControls;
using System.Collections.Generic;

namespace RenveNex
{
    public partial class FrmSelSyncSetBrowser : Form
    {
        #region "Variables"
        /// <summary>
        /// ForForm_Move_MouseDown sends this with HT_CAPTION so the system treats a press on the
        /// caption label or form body as a press on a title bar and starts a window move.
        /// HT_CAPTION is also what WndProc returns for the top strip.
        /// </summary>
        public const int WM_NCLBUTTONDOWN = 0xA1;
        public const int HT_CAPTION = 0x2;
        /// <summary>
        /// Shared by every instance. Keys are folder paths relative to the product root, with the
        /// ProductName prefix and its backslash removed; values are status strings. LoadTree
        /// refills it, the load-time seeding reads it, pbOK_Click edits it, and a No answer reloads
        /// it from storage.
        /// </summary>
        public static SortedDictionary<string, string> uncheckedDictionary;
        /// <summary>
        /// LoadTree fills this from the server list for the current user; in this form it is only
        /// loaded and its count traced.
        /// </summary>
        public static SortedDictionary<string, string> selSyncFullList;
        /// <summary>
        /// The preferences form that opened this dialog. When the user declines the confirmation it
        /// is brought to front before this dialog, so the window order stays preferences form, then
        /// dialog.
        /// </summary>
        private FrmPref prefForm;
        /// <summary>
        /// WndProc sets both to the current client size whenever it answers a caption or corner hit
        /// test.
        /// </summary>
        private int formWidth = 0, formHeight = 0;
        #endregion

        #region "I-Create Validation - Folder browsing"
        /// <summary>
        /// ReleaseCapture and SendMessage together start a system-driven move of this borderless
        /// form; see ForForm_Move_MouseDown.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();
        #endregion

        #region Custom round border code
        /// <summary>
        /// Win32 GDI region functions. A region passed to SetWindowRgn clips the window's shape and
        /// belongs to the system once that call succeeds; other region handles have to be released
        /// with DeleteObject.
        /// </summary>
        [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
        private static extern IntPtr CreateRoundRectRgn
        (
            int nLeftRect,
            int nTopRect,
            int nRightRect,
            int nBottomRect,
            int nWidthEllipse,
            int nHeightEllipse
        );

        [DllImport("gdi32.dll", EntryPoint = "CreateRectRgn")]
        public static extern IntPtr CreateRectRgn
        (
            int nLeftRect,
            int nTopRect,
            int nRightRect,
            int nBottomRect
        );

        [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
        private static extern bool DeleteObject(IntPtr hObject);

        [System.Runtime.InteropServices.DllImport("gdi32.dll")]
        static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

        [DllImport("user32.dll", EntryPoint = "SetWindowRgn")]
        private static extern ushort SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);
        #endregion

        /// <summary>
        /// Needs the preferences form that opens it. The tree is built here, before the dialog is
        /// shown.
        /// </summary>
        public FrmSelSyncSetBrowser(FrmPref prefForm)
        {
            // Any failure while building the tree is swallowed and the form closes as soon as it
            // loads (a Close before its window exists would do nothing), so no exception reaches
            // the caller and no half-built tree is shown.
            try
            {
                // This call is required by the Windows Form Designer.
                InitializeComponent();

                // Add any initialization after the InitializeComponent() call.
                this.DoubleBuffered = true;
                this.prefForm = prefForm;
                // Runs after InitializeComponent because it fills syncSetBrowserControl, which
                // that call creates.
                LoadTree();
            }
            catch(Exception ex)
            {
                this.Load += (sender, e) => this.Close();
            }
        }

        /// <summary>
        /// Rebuilds the whole tree from the saved selective-sync lists for Credentials.userID.
        /// Order matters: uncheckedDictionary has to be filled before the seeding loop, because at
        /// load time ParentCheckOnMouseDown matches unchecked nodes against its keys.
        /// </summary>
        public void LoadTree()
        {
            #region "Added to change logic of selsync(25APR2018)"

            TraceWriter.WriteInformativeTrace("User selected SelSyncBrowser");
            // Both lists are read fresh from the reader for the current user each time the tree is
            // rebuilt.
            ConfigurationReaderWriter.SelectiveSyncReaderWriter rw = new ConfigurationReaderWriter.SelectiveSyncReaderWriter();
            selSyncFullList = rw.GetServerFullList(Credentials.userID);
            TraceWriter.WriteInformativeTrace("After GetServerFullList.Count: " + selSyncFullList.Count);
            uncheckedDictionary = rw.GetUncheckedFullList(Credentials.userID);
            TraceWriter.WriteInformativeTrace("After GetUncheckedFullList.Count: " + uncheckedDictionary.Count);

            rw = null;

            #region "Tree view event handler"
            // 450 is the default client width of 459 minus 9, the same rule
            // FrmSelSyncSetBrowser_Resize applies on every resize.
            syncSetBrowserControl._tree.Columns[0].Width = 450;
            // Assigning a new model replaces every node, so the check-state seeding below has to
            // come after it.
            syncSetBrowserControl._tree.Model = new SortedTreeModel(new FolderBrowserModel(FolderBrowserModel.FolderBrowser.IsForSelectiveSync));

            // to load tree with proper checkstate for 
            foreach (TreeNodeAdv node in syncSetBrowserControl._tree.AllNodes)
            {
                // The product root itself is skipped. Each other node first copies its definite
                // state into its expanded descendants. It then corrects its parent from the
                // sibling states with loadTime true. In that mode a checked node climbs no
                // further, while an unchecked node under a saved key does.
                if (node.ToString() != Properties.Resources.ProductName)
                {
                    ChildChecks(node);
                    ParentCheckOnMouseDown(node, true);
                }
            }
            // Detaching before attaching stops a repeated LoadTree call from attaching the handler
            // twice; removing a handler that was never attached does nothing.
            syncSetBrowserControl._tree.MouseDown -= new MouseEventHandler(_tree_MouseDown);
            syncSetBrowserControl._tree.MouseDown += new MouseEventHandler(_tree_MouseDown);
            #endregion
            #endregion
        }

        /// <summary>
        /// Propagates a check-box change on the selected node. PreviousChecked differs from
        /// IsChecked only when the state changed after it was last recorded. In that case the state
        /// is pushed into all descendants, then up through the ancestors, and then recorded so the
        /// next click does not repeat the work. A right-click opens the context menu either way.
        /// </summary>
        private void _tree_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewAdv temptree = sender as TreeViewAdv;
            if (temptree.SelectedNode != null)
            {
                if (((BaseItem)temptree.SelectedNode.Tag).PreviousChecked != ((BaseItem)temptree.SelectedNode.Tag).IsChecked)
                {
                    // The overload that takes a bool descends into every non-leaf child, expanded
                    // or not.
                    ChildChecks(temptree.SelectedNode, true);
                    // With loadTime false every branch keeps climbing until it reaches a node
                    // whose parent is the product root.
                    ParentCheckOnMouseDown(temptree.SelectedNode, false);
                    ((BaseItem)temptree.SelectedNode.Tag).PreviousChecked = ((BaseItem)temptree.SelectedNode.Tag).IsChecked;
                    RightClickContextMenu(e, temptree);
                }
                else
                {
                    RightClickContextMenu(e, temptree);
                }
            }
        }

        /// <summary>
        /// Acts only on a right-click. It stores the local folder for the selected node in the
        /// menu's Tag, where the Open Folder and Web Access handlers read it, and shows Open Folder
        /// only when that folder exists.
        /// </summary>
        private void RightClickContextMenu(MouseEventArgs e, TreeViewAdv temptree)
        {
            if (e.Button == MouseButtons.Right)
            {
                // For any folder below the root, the tag is cut to the part after "RenveNex\".
                // A tag RenveNex\Docs\A becomes Docs\A and then RenveNexExplorerPath\Docs\A.
                string postPath = @"RenveNex\";
                string path = temptree.SelectedNode.Tag.ToString();
                if (!((BaseItem)temptree.SelectedNode.Tag).IsRootNode)
                {
                    path = path.Substring(path.IndexOf(postPath) + postPath.Length).Remove(0, 0);

                    path = Credentials.RenveNexExplorerPath + "\\" + path;
                    contextMenuStripSelSync.Tag = path;
                    // Items[0] is Open Folder; Web Access stays visible even when there is no
                    // local folder.
                    if (System.IO.Directory.Exists(path))
                    {
                        contextMenuStripSelSync.Items[0].Visible = true;
                    }
                    else
                    {
                        contextMenuStripSelSync.Items[0].Visible = false;
                    }
                }
                else
                {
                    // The root node maps to the explorer path itself.
                    contextMenuStripSelSync.Tag = Credentials.RenveNexExplorerPath;
                    if (System.IO.Directory.Exists(Credentials.RenveNexExplorerPath))
                    {
                        contextMenuStripSelSync.Items[0].Visible = true;
                    }
                    else
                    {
                        contextMenuStripSelSync.Items[0].Visible = false;
                    }
                }

                contextMenuStripSelSync.Show(Cursor.Position);
            }
        }
        /// <summary>
        /// Fixes the ancestors of SelNode from its state. A checked node makes its parent Checked
        /// when all siblings are checked and Indeterminate otherwise: with 3 siblings and 2
        /// checked, i is 2 and the parent becomes Indeterminate. An unchecked or indeterminate node
        /// makes the parent Indeterminate. Each write also sets PreviousChecked so _tree_MouseDown
        /// does not take it for a user change. The climb stops at a node whose parent is the
        /// product root, and at load time a checked node does not climb at all.
        /// </summary>
        private void ParentCheckOnMouseDown(TreeNodeAdv SelNode,bool loadTime)
        {
            try
            {
                BaseItem selNodeBaseItem = (BaseItem)SelNode.Tag;
                if (selNodeBaseItem.IsChecked == CheckState.Checked)
                {
                    // Direct children of the product root leave the root untouched.
                    if (selNodeBaseItem.Parent.ToString() != Properties.Resources.ProductName)
                    {
                        int i =0;
                        BaseItem parentBaseItem;
                        for(int j=0;j<SelNode.Parent.Children.Count;j++)
                        {
                            parentBaseItem=(BaseItem)SelNode.Parent.Children[j].Tag;
                            if(parentBaseItem.IsChecked==CheckState.Checked)
                            {
                                i++;
                            }
                        }
                        if (i == SelNode.Parent.Children.Count)
                        {
                            selNodeBaseItem.Parent.IsChecked = CheckState.Checked;
                            selNodeBaseItem.Parent.PreviousChecked = CheckState.Checked;
                        }
                        else {
                            selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                            selNodeBaseItem.Parent.PreviousChecked = CheckState.Indeterminate;
                        }
                        if (!loadTime)
                        {
                            ParentCheckOnMouseDown(SelNode.Parent, loadTime);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (selNodeBaseItem.IsChecked == CheckState.Unchecked) 
                {
                    if(selNodeBaseItem.Parent.ToString() != Properties.Resources.ProductName)
                    {
                        // At load an unchecked node marks its parent only when the node's path
                        // lies under a saved key whose status is 0 or 1. Otherwise the parent
                        // keeps its state and only its PreviousChecked is synced.
                        if (loadTime)
                        {
                            bool tempBool = false;
                            foreach (string tempPathKey in uncheckedDictionary.Keys)  //Taking each item in unselectedSyncDictionary to temp key
                            {
                                
                                // The trailing backslashes make this a whole-segment prefix test.
                                // With P as ProductName and key Docs\A, the node P\Docs\A\B
                                // matches but P\Docs\AB does not.
                                if ((selNodeBaseItem.ToString() + "\\").StartsWith(Properties.Resources.ProductName + "\\" + tempPathKey + "\\"))
                                {
                                    if (uncheckedDictionary[tempPathKey] == "0" || uncheckedDictionary[tempPathKey] == "1")
                                    {
                                        tempBool = true;
                                        break;
                                    }
                                }
                            }
                            // An unchecked parent is left as it is. Only a Checked or
                            // Indeterminate parent becomes Indeterminate, and the climb continues
                            // from there.
                            if (tempBool)
                            {
                                if (selNodeBaseItem.Parent.IsChecked == CheckState.Checked)
                                {
                                    selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                                    selNodeBaseItem.Parent.PreviousChecked = CheckState.Indeterminate;
                                    ParentCheckOnMouseDown(SelNode.Parent, loadTime);
                                }
                                else if (selNodeBaseItem.Parent.IsChecked == CheckState.Indeterminate)
                                {
                                    selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                                    selNodeBaseItem.Parent.PreviousChecked = CheckState.Indeterminate;
                                    ParentCheckOnMouseDown(SelNode.Parent, loadTime);
                                }
                            }
                            else
                            {
                                selNodeBaseItem.Parent.PreviousChecked = selNodeBaseItem.Parent.IsChecked;
                            }
                        }
                        else
                        {
                            // On a user click the parent becomes Indeterminate without counting
                            // siblings, and the climb goes on.
                            selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                            selNodeBaseItem.Parent.PreviousChecked = CheckState.Indeterminate;
                            ParentCheckOnMouseDown(SelNode.Parent, loadTime);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if(selNodeBaseItem.IsChecked==CheckState.Indeterminate)
                {
                    if (selNodeBaseItem.Parent.ToString() != Properties.Resources.ProductName)
                    {
                        selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                        selNodeBaseItem.Parent.PreviousChecked = CheckState.Indeterminate;
                        ParentCheckOnMouseDown(SelNode.Parent, loadTime);
                    }
                    else
                    {
                        // At the top level the product root's state stays as it is, but its
                        // PreviousChecked is synced.
                        selNodeBaseItem.Parent.PreviousChecked = selNodeBaseItem.Parent.IsChecked;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Exception ParentCheckOnMouseDown: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// For checking if all the siblings are checked while doing manual check
        /// </summary>
        /// <param name="SelNode">SelNode which changed manually as tag item</param>
        public void ParentCheck(TreeNodeAdv SelNode)
        {
            try
            {
                BaseItem selNodeBaseItem = (BaseItem)SelNode.Tag;
                int i = 0, j = 0;
                // Walks up until it reaches a node whose BaseItem has no Parent. An indeterminate
                // sibling makes the parent Indeterminate at once. Otherwise, all checked gives
                // Checked, some checked gives Indeterminate, and all unchecked gives Unchecked:
                // with 4 siblings and 1 checked, i is 1 and the parent is Indeterminate. Unlike
                // ParentCheckOnMouseDown, it leaves PreviousChecked untouched.
                if (selNodeBaseItem.Parent != null)
                {
                    BaseItem parTag;
                    for (int k = 0; k < SelNode.Parent.Children.Count; k++)
                    {
                        parTag = (BaseItem)SelNode.Parent.Children[k].Tag;
                        if (parTag.IsChecked == CheckState.Indeterminate)
                        {
                            selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                            ParentCheck(SelNode.Parent);
                            return;
                        }
                        if (parTag.IsChecked == CheckState.Checked)
                        {
                            i = i + 1;
                        }
                        if (parTag.IsChecked == CheckState.Unchecked)
                        {
                            j = j + 1;
                        }
                    }
                    if (i == SelNode.Parent.Children.Count)
                    {
                        selNodeBaseItem.Parent.IsChecked = CheckState.Checked;
                        ParentCheck(SelNode.Parent);
                    }
                    else if (i > 0 && i != SelNode.Parent.Children.Count)
                    {
                        selNodeBaseItem.Parent.IsChecked = CheckState.Indeterminate;
                        ParentCheck(SelNode.Parent);
                    }
                    else if (j == SelNode.Parent.Children.Count)
                    {
                        selNodeBaseItem.Parent.IsChecked = CheckState.Unchecked;
                        ParentCheck(SelNode.Parent);
                    }
                }
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Exception ParentCheck: " + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        /// <summary>
        /// Recursively check the child node
        /// </summary>
        /// <param name="SelParentNode">This parameter is used to set the value of current node to the valid child node</param>
        public void ChildChecks(TreeNodeAdv SelParentNode)
        {
            // Descends only into expanded non-leaf nodes, so at load only the subtrees the tree
            // already shows expanded receive the parent's state. Failures are written to the
            // trace.
            if (!SelParentNode.IsLeaf && SelParentNode.IsExpanded)  //If the node have child node this for loop will handle it
            {
                // It will check the child node must have same value of the parent node
                try
                {
                    BaseItem parentBaseItem = (BaseItem)SelParentNode.Tag;
                    if (parentBaseItem != null)
                    {
                        CheckState basItmchkState = parentBaseItem.IsChecked;
                        // An Indeterminate parent stands for a mixed subtree, so its children keep
                        // their own states.
                        if (basItmchkState != CheckState.Indeterminate)
                        {
                            for (int i = 0; i < SelParentNode.Children.Count; i++)
                            {
                                BaseItem childBaseItem = (BaseItem)SelParentNode.Children[i].Tag;
                                // PreviousChecked is set together with IsChecked so
                                // _tree_MouseDown does not treat the copied state as a user
                                // change.
                                childBaseItem.IsChecked = basItmchkState;
                                childBaseItem.PreviousChecked = basItmchkState;

                                if (!SelParentNode.Children[i].IsLeaf && SelParentNode.Children[i].IsExpanded)
                                {
                                    ChildChecks(SelParentNode.Children[i]);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    TraceWriter.WriteFailureTrace("Failed in ChildChecks,in SeleSyncSetBrowser: " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }
        /// <summary>
        /// Recursively check the child node
        /// </summary>
        /// <param name="SelParentNode">This parameter is used to set the value of current node to the valid child node</param>
        public void ChildChecks(TreeNodeAdv SelParentNode, bool ForNodeMouseDownCall)
        {
            // Same copying as the other overload, but it descends into every non-leaf child
            // whether it is expanded or not, and it shows failures in a message box instead of
            // tracing them.
            if (!SelParentNode.IsLeaf)  // Only Node (drive/files that are not file or folder) 
            {
                // It will check the child node must have same value of the parent node
                try
                {
                    BaseItem parentBaseItem = (BaseItem)SelParentNode.Tag;
                    if (parentBaseItem != null)
                    {
                        CheckState parentChkState = parentBaseItem.IsChecked;
                        if (parentChkState != CheckState.Indeterminate) // if parent is not Indeterminate (Null state)
                        {
                            for (int i = 0; i < SelParentNode.Children.Count; i++)
                            {
                                BaseItem childBaseItem = (BaseItem)SelParentNode.Children[i].Tag;
                                childBaseItem.IsChecked = parentChkState;
                                childBaseItem.PreviousChecked = parentChkState;

                                if (!SelParentNode.Children[i].IsLeaf)
                                {
                                    ChildChecks(SelParentNode.Children[i], true);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Failed in ChildChecks,ForNodeMouseDownCall: " + ex.Message + Environment.NewLine + ex.StackTrace);
                }
            }
        }

        /// <summary>
        /// This function is used to rezise the client region to support top and bottom alone resize
        /// Ref: http://www.codeguru.com/csharp/csharp/cs_misc/miscellaneous/article.php/c9309/
        /// </summary>
        /// <param name="m"></param>
        protected override void WndProc(ref Message m)
        {
            try
            {
                // Hit-test overrides for the borderless form. The top 25 client pixels return
                // HT_CAPTION, so dragging there moves the window. The 16-pixel square at the
                // bottom-right corner, where Paint draws the size grip, returns 17. For example,
                // at 459 by 400 the client point (450, 390) has X at least 443 and Y at least 384,
                // so 17 is returned. All other points and messages go to base.WndProc.
                int borderwidth = 16;
                int topborderwidth = 25;
                if (m.Msg == 132)
                {
                    // LParam carries screen coordinates, with X in the low 16 bits and Y in the
                    // high 16 bits, each signed, since a screen left of or above the primary one
                    // has negative ones. They are converted to client coordinates before the tests.
                    Point clientPoint = new Point((short)(m.LParam.ToInt32() & 65535),
                    m.LParam.ToInt32() >> 16);
                    clientPoint = this.PointToClient(clientPoint);

                    if (clientPoint.Y < topborderwidth)
                    {
                        formWidth = ClientSize.Width;
                        formHeight = ClientSize.Height;
                        m.Result = (IntPtr)HT_CAPTION;
                        return;
                    }
                    else if (clientPoint.X >= ClientSize.Width - borderwidth)
                    {

                        if (clientPoint.Y >= ClientSize.Height - borderwidth)
                        {
                            formWidth = ClientSize.Width;
                            formHeight = ClientSize.Height;
                            m.Result = (IntPtr)17;
                            return;
                        }
                    }
                }
                base.WndProc(ref m);
            }
            catch (Exception ex)
            {
                TraceWriter.WriteFailureTrace("Exception in WndProc of SelSyncBrowser:" + ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Draws a one-pixel #909090 frame around the client area, since the form has no border
        /// style of its own. It also draws the size grip in the 16-by-16 bottom-right square that
        /// WndProc treats as the resize corner.
        /// </summary>
        private void FrmSelSyncSetBrowser_Paint(object sender, PaintEventArgs e)
        {
            Color borderColor;
            Rectangle rect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            borderColor = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#909090");
            ControlPaint.DrawBorder(e.Graphics, rect, borderColor, ButtonBorderStyle.Solid);

            #region "Draw grip"

            Size clientSz = this.ClientSize;
            rect = new Rectangle(clientSz.Width - 16, this.ClientSize.Height - 16, 16, 16);
            ControlPaint.DrawSizeGrip(e.Graphics, this.BackColor, rect);

            #endregion
        }
        /// <summary>
        /// Replaces the default background fill. It paints a 60-pixel vertical gradient header,
        /// then a flat body from y = 60 down (both colors are equal), then a 5-pixel band from y 60
        /// to 64. The band is drawn last so the body fill does not cover it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            #region "Header Background"
            Rectangle rect = new Rectangle(0, 0, ClientSize.Width, 60);
            Color color1, color2;
            color1 = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#fbfdfe");
            color2 = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#e5eff6");
            using (LinearGradientBrush br = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(br, rect); ;
            rect = new Rectangle(0, 60, ClientSize.Width, this.Height);
            color1 = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#eff3fa");
            color2 = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#eff3fa");
            using (LinearGradientBrush br = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(br, rect); ;
            rect = new Rectangle(0, 60, ClientSize.Width, 5);
            color1 = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#74b6d8");
            color2 = (Color)System.ComponentModel.TypeDescriptor.GetConverter(typeof(Color)).ConvertFromString("#619dcc");
            using (LinearGradientBrush br = new LinearGradientBrush(rect, color1, color2, LinearGradientMode.Vertical))
                e.Graphics.FillRectangle(br, rect); ;
            #endregion
        }

        /// <summary>
        /// Turns the tree's states into uncheckedDictionary edits. Every non-root node is visited:
        /// unchecked nodes add keys or reset them to 0, checked nodes move matching keys to 2, and
        /// indeterminate nodes are skipped. It asks for confirmation only when something changed.
        /// Yes writes the map, tells the service and closes with OK; No reloads the saved map and
        /// keeps the dialog open. With no change the dialog closes with OK without writing.
        /// </summary>
        private void pbOK_Click(object sender, EventArgs e)
        {
            #region "Added to change server side structure 25APR2018"
            bool changeDone = false;

            foreach (TreeNodeAdv node in syncSetBrowserControl._tree.AllNodes)
            {
                if (node.ToString() != Properties.Resources.ProductName)
                {
                    if (((BaseItem)node.Tag).IsChecked == CheckState.Unchecked)
                    {
                        if (node.Parent.ToString() != Properties.Resources.ProductName)
                        {
                            // Handles an unchecked node under an indeterminate parent. A parent
                            // key at 0 or 1 moves to 2. Then the node's own key is set to 0 if it
                            // held 2, or added with 0 if it was absent.
                            if (((BaseItem)node.Parent.Tag).IsChecked == CheckState.Indeterminate)
                            {
                                //for parent
                                string tempPath = node.Parent.ToString();
                                int temptempIndex = tempPath.IndexOf(Properties.Resources.ProductName + "\\");
                                // The ProductName prefix and its backslash are cut out to form the
                                // dictionary key; a path without the prefix is used as it stands.
                                // With P as ProductName, P\Docs\A gives the key Docs\A.
                                tempPath = temptempIndex < 0 ? tempPath : tempPath.Remove(temptempIndex, (Properties.Resources.ProductName + "\\").Length);
                                // TryGetValue's out argument overwrites tempPath with the stored
                                // status, so the key is rebuilt from the node before it is written
                                // back.
                                if (uncheckedDictionary.TryGetValue(tempPath, out tempPath))
                                {
                                    if (tempPath == "0" || tempPath == "1")
                                    {
                                        tempPath = node.Parent.ToString();
                                        temptempIndex = tempPath.IndexOf(Properties.Resources.ProductName + "\\");
                                        tempPath = temptempIndex < 0 ? tempPath : tempPath.Remove(temptempIndex, (Properties.Resources.ProductName + "\\").Length);
                                        uncheckedDictionary[tempPath] = "2";
                                    }
                                }

                                //for node
                                tempPath = node.ToString();
                                temptempIndex = tempPath.IndexOf(Properties.Resources.ProductName + "\\");
                                tempPath = temptempIndex < 0 ? tempPath : tempPath.Remove(temptempIndex, (Properties.Resources.ProductName + "\\").Length);
                                if (uncheckedDictionary.TryGetValue(tempPath, out tempPath))
                                {
                                    if (tempPath == "2")
                                    {
                                        tempPath = node.ToString();
                                        temptempIndex = tempPath.IndexOf(Properties.Resources.ProductName + "\\");
                                        tempPath = temptempIndex < 0 ? tempPath : tempPath.Remove(temptempIndex, (Properties.Resources.ProductName + "\\").Length);
                                        uncheckedDictionary[tempPath] = "0";
                                        changeDone = true;
                                    }
                                }
                                else
                                {
                                    bool keyRemoved = true;
                                    // Removes every key at or below the node, one key per pass.
                                    // The foreach restarts after each removal because a
                                    // SortedDictionary cannot be changed while it is being
                                    // enumerated. Afterwards a single entry for the node stands
                                    // for the whole subtree: for node Docs\A, the keys Docs\A\B
                                    // and Docs\A\C go, and Docs\AB stays.
                                    while (keyRemoved)
                                    {
                                        keyRemoved = false;
                                        foreach (string tempPathKey in uncheckedDictionary.Keys)//Avoiding Duplicates (just has the shortest as only one)
                                        {
                                            string test = node.ToString();
                                            int index = test.IndexOf(Properties.Resources.ProductName + "\\");
                                            test = index < 0 ? test : test.Remove(index, (Properties.Resources.ProductName + "\\").Length);
                                            if ((tempPathKey + "\\").StartsWith(test + "\\"))
                                            {
                                                uncheckedDictionary.Remove(tempPathKey);
                                                keyRemoved = true;
                                                break;
                                            }
                                        }
                                    }

                                    string tempPath1 = node.ToString();
                                    int index1 = tempPath1.IndexOf(Properties.Resources.ProductName + "\\");
                                    tempPath1 = index1 < 0 ? tempPath1 : tempPath1.Remove(index1, (Properties.Resources.ProductName + "\\").Length);
                                    uncheckedDictionary.Add(tempPath1, "0");// unchecked to Selective Sync file
                                    changeDone = true;
                                }
                            }
                            else if (((BaseItem)node.Parent.Tag).IsChecked == CheckState.Unchecked)
                            {
                                //No need to add parent, Service will take care  

                                //No need to add child as it should be in respective status only

                                //Remove node alone as subcriteria will affect service
                                String tempPath2 = node.ToString();
                                int tempIndex2 = tempPath2.IndexOf(Properties.Resources.ProductName + "\\");
                                tempPath2 = tempIndex2 < 0 ? tempPath2 : tempPath2.Remove(tempIndex2, (Properties.Resources.ProductName + "\\").Length);
                                // Only the node's own key is removed. changeDone stays false in
                                // this case, so this case alone does not lead to a save.
                                if (uncheckedDictionary.TryGetValue(tempPath2, out tempPath2))
                                {
                                    tempPath2 = node.ToString();
                                    tempIndex2 = tempPath2.IndexOf(Properties.Resources.ProductName + "\\");
                                    tempPath2 = tempIndex2 < 0 ? tempPath2 : tempPath2.Remove(tempIndex2, (Properties.Resources.ProductName + "\\").Length);
                                    uncheckedDictionary.Remove(tempPath2);
                                }
                            }

                        }
                        else // parent node
                        {
                            //for node

                            string tempPath = node.ToString();
                            int temptempIndex = tempPath.IndexOf(Properties.Resources.ProductName + "\\");
                            // Handles a top-level folder directly under the product root. If it
                            // has no key, its subtree keys are cleared and it is added with 0. If
                            // its key holds anything other than 0 or 1, the key is reset to 0.
                            tempPath = tempPath.Remove(temptempIndex, (Properties.Resources.ProductName + "\\").Length);
                            if (!uncheckedDictionary.TryGetValue(tempPath, out tempPath))
                            {
                                bool keyRemoved = true;
                                while (keyRemoved)
                                {
                                    keyRemoved = false;
                                    foreach (string tempPathKey in uncheckedDictionary.Keys)//Avoiding Duplicates (just has the shortest as only one)
                                    {
                                        string test = node.ToString();
                                        int index = test.IndexOf(Properties.Resources.ProductName + "\\");
                                        test = index < 0 ? test : test.Remove(index, (Properties.Resources.ProductName + "\\").Length);
                                        if ((tempPathKey + "\\").StartsWith(test + "\\"))
                                        {
                                            uncheckedDictionary.Remove(tempPathKey);
                                            keyRemoved = true;
                                            break;
                                        }
                                    }
                                }

                                string tempPath1 = node.ToString();
                                int index1 = tempPath1.IndexOf(Properties.Resources.ProductName + "\\");
                                tempPath1 = index1 < 0 ? tempPath1 : tempPath1.Remove(index1, (Properties.Resources.ProductName + "\\").Length);
                                uncheckedDictionary.Add(tempPath1, "0");// unchecked to Selective Sync file
                                changeDone = true;
                            }
                            else
                            {
                                if (tempPath != "0" && tempPath != "1") // it was full selected folder that need to be reset to 0 now
                                {
                                    tempPath = node.ToString();
                                    int temptempIndex1 = tempPath.IndexOf(Properties.Resources.ProductName + "\\");
                                    tempPath = temptempIndex1 < 0 ? tempPath : tempPath.Remove(temptempIndex1, (Properties.Resources.ProductName + "\\").Length);
                                    uncheckedDictionary[tempPath] = "0";
                                    changeDone = true;
                                }
                            }
                        }

                    }
                    else if (((BaseItem)node.Tag).IsChecked == CheckState.Checked)
                    {
                        // Handles a checked node. The first key at or below it that isn't 3
                        // becomes 2, and keys at 3 are skipped. If instead the node lies below a
                        // key whose status is neither 2 nor 3, the node gets its own entry at 2
                        // (unless it already holds 3), and that ancestor key becomes 2. Each write
                        // is followed by break, so the enumeration never continues over a changed
                        // dictionary.
                        foreach (KeyValuePair<string, string> pair in uncheckedDictionary)
                        {
                            string tempPath = pair.Key;
                            string tempStatus = pair.Value;
                            string test = node.ToString();
                            int index = test.IndexOf(Properties.Resources.ProductName + "\\");
                            test = index < 0 ? test : test.Remove(index, (Properties.Resources.ProductName + "\\").Length);
                            // For node Docs, the key Docs\A passes this first test. For node
                            // Docs\A\B, the key Docs passes the second test below.
                            if ((tempPath + "\\").StartsWith(test + "\\"))
                            {
                                if (tempStatus == "3")
                                {
                                    continue;
                                }
                                else
                                {
                                    uncheckedDictionary[tempPath] = "2";
                                    changeDone = true;
                                    break;
                                }

                            }
                            else if ((test + "\\").StartsWith(tempPath + "\\") && tempStatus != "2" && tempStatus != "3")//Selected folder comes under unselected folder path
                            {
                                string existingStatus;
                                if (!uncheckedDictionary.TryGetValue(test, out existingStatus))
                                {
                                    uncheckedDictionary.Add(test, "2");
                                }
                                else
                                {
                                    if (existingStatus != "3")
                                    {
                                        uncheckedDictionary[test] = "2";
                                    }
                                }

                                changeDone = true;
                                if (tempStatus == "3")
                                {
                                    break;
                                }
                                else
                                {
                                    uncheckedDictionary[tempPath] = "2";
                                    break;
                                }
                            }

                        }
                    }
                }

            }
            #endregion

            if (changeDone)
            {
                changeDone = false; // to change again for confirmation code

                // Only a Yes answer together with a non-empty map leads to a write.
                if (FrmMessagebox.Show(Properties.Resources.Message236, "RenveNex", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    TraceWriter.WriteInformativeTrace("User selcted Yes on prompt for confirmation for continuation of slective sync Yes/No");
                    // An empty map is not written, but the dialog still closes with OK below.
                    if (uncheckedDictionary.Count > 0)
                    {
                        TraceWriter.WriteInformativeTrace("User pressed ok in SelSyncBrowser and changes has been done.Updating to xml");

                        ConfigurationReaderWriter.SelectiveSyncReaderWriter selSyncUpdtR = new ConfigurationReaderWriter.SelectiveSyncReaderWriter();
                        selSyncUpdtR.UnSelectedWrite(Credentials.userID, uncheckedDictionary);

                        TraceWriter.WriteInformativeTrace("After Updating to xml");
                        ClassEntry.SendNamedPipeMessage("2000"); //notifying service about the changes
                        TraceWriter.WriteInformativeTrace("After sending IPC 2000");

                        ServicesandLogout rs = new ServicesandLogout();
                        rs.setResetEvent();
                        rs = null;
                        TraceWriter.WriteInformativeTrace("After setResetEvent in SelSync ok");
                    }
                }
                else
                {
                    TraceWriter.WriteInformativeTrace("User selcted No on prompt for confirmation for continuation of slective sync Yes/No");
                    prefForm.BringToFront();
                    this.BringToFront();
                    // Discards the in-memory edits by reloading the saved map. The tree keeps the
                    // user's checks and the dialog stays open, so OK can be pressed again.
                    uncheckedDictionary.Clear();
                    ConfigurationReaderWriter.SelectiveSyncReaderWriter reader = new ConfigurationReaderWriter.SelectiveSyncReaderWriter();
                    uncheckedDictionary = reader.GetUncheckedFullList(Credentials.userID);
                    reader = null;
                    return;
                }
            }
            else
            {
                TraceWriter.WriteInformativeTrace("User pressed OK but no change to update in SelSyncBrowser");
            }

            // Setting DialogResult closes a form shown with ShowDialog; Cancel and the close box
            // do the same with Cancel and leave the map unchanged.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Lets a left press on the caption label or the form body move the borderless window.
        /// Capture is released and WM_NCLBUTTONDOWN is sent with HT_CAPTION, so the system runs its
        /// normal title-bar drag. The SizeAll cursor is set while that call runs.
        /// </summary>
        private void ForForm_Move_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                this.Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                this.Cursor = Cursors.Default;
            }
        }

        private void FrmSelSyncSetBrowser_Resize(object sender, EventArgs e)
        {
            // Keeps the single column 9 pixels narrower than the client area, which gives 450 at
            // the default width of 459, as in LoadTree. Refresh repaints the frame and the grip,
            // which both depend on the size.
            this.syncSetBrowserControl._tree.Columns[0].Width = ClientSize.Width - 9;
            this.Refresh();
        }

        private void pbCancel_Click(object sender, EventArgs e)
        {
            TraceWriter.WriteInformativeTrace("User clicked on Cancel");
            DialogResult = DialogResult.Cancel;

        }

        /// <summary>
        /// The close, OK and Cancel picture boxes swap between resource images on mouse enter,
        /// leave and press.
        /// </summary>
        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close2;
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
        }

        private void pbOK_MouseEnter(object sender, EventArgs e)
        {
            this.pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small2;
        }

        private void pbOK_MouseLeave(object sender, EventArgs e)
        {
            this.pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
        }

        private void pbCancel_MouseEnter(object sender, EventArgs e)
        {
            this.pbCancel.Image = global::RenveNex.Properties.Resources.cancel_ovr; ;
        }

        private void pbCancel_MouseLeave(object sender, EventArgs e)
        {
            this.pbCancel.Image = global::RenveNex.Properties.Resources.cancel_btn;
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            TraceWriter.WriteInformativeTrace("User clicked on close");
            DialogResult = DialogResult.Cancel; 
        }

        private void pictureBoxSyncLogo_Click(object sender, EventArgs e)
        {
            // Passes the HomePage resource string to Process.Start, which opens it with whatever
            // the shell associates with it.
            System.Diagnostics.Process.Start(Properties.Resources.HomePage);
        }

        private void openFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Reads the path stored by RightClickContextMenu and checks it again, because the
            // folder can disappear while the menu is open. Process.Start on a folder path opens it
            // in the shell's file browser.
            string tempTag = contextMenuStripSelSync.Tag.ToString();
            if (System.IO.Directory.Exists(tempTag))
            {
                System.Diagnostics.Process.Start(contextMenuStripSelSync.Tag.ToString());
            }
        }

        private void webAccessToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string fullPath = contextMenuStripSelSync.Tag.ToString();
            // Turns the stored local path back into a path relative to the explorer root:
            // RenveNexExplorerPath\Docs\A becomes \Docs\A. The root itself becomes empty and is
            // sent as /.
            fullPath = fullPath.Replace(Credentials.RenveNexExplorerPath, "");

            if (fullPath == "")
                fullPath = "/";

            RenveNex.IDSPipeHandler.InvokeSharingCommand(fullPath, 2);
        }

        private void pbOK_Paint(object sender, PaintEventArgs e)
        {
            // Draws the OK caption over the button image at (28, 4), in 7-point bold above 96 DPI
            // and 10-point bold otherwise. The DPI is read from a Graphics created on the form,
            // which is disposed right away. If creating the Verdana font throws, Times New Roman
            // is used instead.
            int dpi = 0;
            using (Graphics g = this.CreateGraphics())
            {
                dpi = (int)g.DpiX;
            }

            if (dpi > 96)
            {
                try
                {
                    using (Font f = new Font("Verdana", 7F, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", f, Brushes.White,
                            new Point(28, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 7F, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", f, Brushes.White,
                            new Point(28, 4));
                    }
                }
            }
            else
            {
                try
                {
                    using (Font f = new Font("Verdana", 10F, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", f, Brushes.White,
                            new Point(28, 4));
                    }
                }
                catch
                {
                    using (Font f = new Font("Times New Roman", 10F, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", f, Brushes.White,
                            new Point(28, 4));
                    }
                }
            }
        }

        private void FrmSelSyncSetBrowser_Load(object sender, EventArgs e)
        {
            // Above 96 DPI every control's font is reduced to 7-point Verdana; at 96 DPI or below
            // the designer fonts stay.
            int dpi = 0;
            using (Graphics g = this.CreateGraphics())
            {
                dpi = (int)g.DpiX;
            }
            if (dpi > 96)
            {
                List<Control> changeList = new List<Control>();
                ChangeFontForAllControls(this, changeList);
            }
        }

        /// <summary>
        /// Sets the 7-point font on every child control at every depth, then sets the caption label
        /// to 10-point bold. That last step runs at the end of each call, so the caption ends with
        /// the larger font after the loop has shrunk it. Times New Roman is used when creating
        /// Verdana throws.
        /// </summary>
        private void ChangeFontForAllControls(Control c , List<Control> list)
        {
            foreach (Control ctrl in c.Controls)
            {
                try
                {
                    ctrl.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular);
                }
                catch
                {
                    ctrl.Font = new System.Drawing.Font("Times New Roman", 7F, System.Drawing.FontStyle.Regular);
                }
                if (ctrl.Controls.Count > 0)
                {
                    ChangeFontForAllControls(ctrl, list);
                }
            }
            try
            {
                this.lblFormCaption.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            }
            catch
            {
                this.lblFormCaption.Font = new System.Drawing.Font("Times New Roman", 10F, System.Drawing.FontStyle.Bold);
            }
        }

        private void pbOK_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small3;
        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close3;
        }
    }
}
