/*
 * Shows a borderless dialog where the user picks files and folders in a FolderBrowserControl tree,
 * then merges those picks, on OK, into two path-to-status dictionaries passed in by the caller.
 * The selection handler clears picks of the top-level computer node and of Program Files and
 * Windows paths before OK reads the selection. On OK a picked path that an existing entry already
 * covers is skipped. Otherwise the entries beneath it are removed from the caller's dictionaries
 * and marked "2" through ConfigurationReaderWriter, and the path itself is marked "0" and placed
 * in BrowserFolderList or BrowserFileList. The remaining members paint the custom frame and
 * header, make the form draggable and resizable, and shrink fonts above 96 DPI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace RenveNex
{
    public partial class FormSystemBrowser : Form
    {
        #region "Data Declarations"
        /// <summary>
        /// SendMessage and ReleaseCapture are used together by ForForm_Move_MouseDown to hand a
        /// left-button press on the form or its caption over to Windows as a title-bar drag.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        public static extern bool ReleaseCapture();

        public const int WM_NCLBUTTONDOWN = 0xA1;

        /// <summary>
        /// Hit-test code for the title bar: WndProc returns it for the top strip of the form, and
        /// the move handler sends it with WM_NCLBUTTONDOWN.
        /// </summary>
        public const int HT_CAPTION = 0x2;

        [DllImport("Gdi32.dll")]
        private static extern IntPtr CreateRoundRectRgn
        (
        int nLeftRect,
        int nTopRect,
        int nRightRect,
        int nBottomRect,
        int nWidthEllipse,
        int nHeightEllipse
        );

        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRectRgn
        (
        int nLeftRect, // x-coordinate of upper-left corner
        int nTopRect, // y-coordinate of upper-left corner
        int nRightRect, // x-coordinate of lower-right corner
        int nBottomRect // y-coordinate of lower-right corner
        );

        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);
        [DllImport("gdi32.dll")]
        private static extern int CombineRgn(IntPtr hrgnDest, IntPtr hrgnSrc1, IntPtr hrgnSrc2, int fnCombineMode);

        [DllImport("user32.dll")]
        private static extern UInt16 SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool bRedraw);

        /// <summary>
        /// Result lists built by pbOK_Click, each mapping a newly accepted path to "0". They stay
        /// null until OK is clicked with at least one node selected, and every such click replaces
        /// them with new dictionaries.
        /// </summary>
        Dictionary<string, string> selectedFolderList;
        Dictionary<string, string> selectedFileList;

        /// <summary>
        /// The caller's own dictionaries, held by reference, so entries pbOK_Click removes from
        /// them are gone for the caller too. Keys are paths and values are status strings;
        /// pbOK_Click writes "2" for entries it removes and passes over entries already at "2".
        /// Only the two-argument constructor sets them.
        /// </summary>
        Dictionary<string, string> selectedFolderListXML;
        Dictionary<string, string> selectedFileListXML;

        private int formWidth;
        private int formHeight;
        #endregion
        #region "windows code"

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Its _tree is the tree whose selection _tree_SelectionChanged filters and pbOK_Click
        /// reads.
        /// </summary>
        private FolderBrowserControl folderBrowser;
        private PictureBox pbClose;
        private Label lblFormCaption;

        private PictureBox pbCancel;
        private PictureBox pbOK;

        #endregion

        #region "Constructor"
        /// <summary>
        /// Sets up only the designer layout: the caller lists stay null and the selection filter is
        /// not attached, so pbOK_Click relies on the two-argument constructor having run.
        /// </summary>
        public FormSystemBrowser()
        {
            InitializeComponent();
            DoubleBuffered = true;
            // ResizeRedraw makes every resize repaint the whole form, so the border and size grip
            // drawn along the right and bottom edges follow the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());

        }

        /// <summary>
        /// Both dictionaries must be non-null, since their counts are traced at once. The selection
        /// filter is attached first, so selections in the tree pass through _tree_SelectionChanged
        /// before OK reads them.
        /// </summary>
        public FormSystemBrowser(Dictionary<string,string> selectedFolderList, Dictionary<string,string> selectedFileList)
        {
            InitializeComponent();

            folderBrowser._tree.SelectionChanged += new EventHandler(_tree_SelectionChanged);

            TraceWriter.WriteInformativeTrace("SystemBrowser constructor");

            selectedFolderListXML = selectedFolderList;
            TraceWriter.WriteInformativeTrace("selectedFolderListXML count: " + selectedFolderListXML.Count);

            selectedFileListXML = selectedFileList;
            TraceWriter.WriteInformativeTrace("selectedFileListXML count: " + selectedFileListXML.Count);

            SetStyle(ControlStyles.ResizeRedraw, true);
            this.Controls.Add(new TransparentPanel());

        }
        
        /// <summary>
        /// Undoes selections the dialog refuses; only a node that has just become selected is
        /// checked, and deselections are ignored.
        /// </summary>
        void _tree_SelectionChanged(object sender, EventArgs e)
        {
            if (folderBrowser._tree.CurrentNode.IsSelected)
            {
                if (folderBrowser._tree.CurrentNode.Tag.ToString() == "My Computer" ||
                    folderBrowser._tree.CurrentNode.Tag.ToString() == FolderBrowserModel.ComputerNodeName)
                {
                    // Only the top-level computer node is refused, recognised by its parent having
                    // a null Tag; a node with the same tag deeper in the tree stays selectable.
                    if (folderBrowser._tree.CurrentNode.Parent.Tag == null)
                    {
                        // The handler is detached while the node is deselected, so any
                        // SelectionChanged raised by that change does not re-enter this method,
                        // and is reattached right after.
                        folderBrowser._tree.SelectionChanged -= new EventHandler(_tree_SelectionChanged);
                        folderBrowser._tree.CurrentNode.IsSelected = false;
                        folderBrowser._tree.SelectionChanged += new EventHandler(_tree_SelectionChanged);
                        return;
                    }
                }
                // Contains also catches every path below these folders, e.g. "C:\Program
                // Files\App\x.dll".
                // Where the system has no such folders (an empty path), nothing is refused here.
                if (Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) != "" && (folderBrowser._tree.CurrentNode.Tag.ToString() == Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) ||
                    folderBrowser._tree.CurrentNode.Tag.ToString().Contains(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles)) ||
                    folderBrowser._tree.CurrentNode.Tag.ToString() == (Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).ToString()) ||
                    folderBrowser._tree.CurrentNode.Tag.ToString().Contains(Directory.GetParent(Environment.GetFolderPath(Environment.SpecialFolder.System)).ToString())))
                {
                    // The Windows folder is taken as the parent of the system folder, so
                    // "C:\Windows\System32" gives "C:\Windows", and that folder and everything
                    // under it are refused like Program Files.
                    folderBrowser._tree.SelectionChanged -= new EventHandler(_tree_SelectionChanged);
                    folderBrowser._tree.CurrentNode.IsSelected = false;
                    folderBrowser._tree.SelectionChanged += new EventHandler(_tree_SelectionChanged);
                    // After a refusal the form named FormOutofBoxMain is brought to the front and
                    // then this dialog over it, keeping the main form directly behind the dialog.
                    // Each open form is visited after DoEvents and a 10 ms pause until that form
                    // is found.
                    foreach (Form frm in Application.OpenForms)
                    {
                        Application.DoEvents();
                        Thread.Sleep(10);
                        if (frm.Name == "FormOutofBoxMain")
                        {
                            frm.BringToFront();
                            break;
                        }
                    }
                    BringToFront();
                }
                else if (Environment.GetEnvironmentVariable("ProgramFiles(x86)") != null)
                {
                    // Reached only when the first check refused nothing, and only where the
                    // ProgramFiles(x86) variable exists, as on 64-bit Windows; that folder and any
                    // path containing it are refused in the same way.
                    if (folderBrowser._tree.CurrentNode.Tag.ToString() == Environment.GetEnvironmentVariable("ProgramFiles(x86)") ||
                    folderBrowser._tree.CurrentNode.Tag.ToString().Contains(Environment.GetEnvironmentVariable("ProgramFiles(x86)")))
                    {

                        folderBrowser._tree.SelectionChanged -= new EventHandler(_tree_SelectionChanged);
                        folderBrowser._tree.CurrentNode.IsSelected = false;
                        folderBrowser._tree.SelectionChanged += new EventHandler(_tree_SelectionChanged);
                        foreach (Form frm in Application.OpenForms)
                        {
                            Application.DoEvents();
                            Thread.Sleep(10);
                            if (frm.Name == "FormOutofBoxMain")
                            {
                                frm.BringToFront();
                                break;
                            }
                        }
                        BringToFront();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Answers WM_NCHITTEST itself so the borderless form still moves and resizes: the top 25
        /// client pixels act as a title bar, and the bottom-right 16-by-16 square acts as the
        /// resize corner. Any other point or message goes to base.WndProc.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            int resizeBoarder = 16;
            int moveBoarder = 25;
            if (m.Msg == 0x84)
            {  // Trap WM_NCHITTEST            
                // LParam holds screen coordinates. The low word is x, cast to short to keep
                // negative values on monitors left of the primary; the high word is y, whose sign
                // the arithmetic shift keeps. For example 0x00C80064 gives x 100 and y 200, which
                // PointToClient then makes relative to the form.
                Point pos = new Point((short)(m.LParam.ToInt32() & 0xffff),
                                     m.LParam.ToInt32() >> 16);
                pos = this.PointToClient(pos);
                if (pos.Y < moveBoarder)
                {
                    formWidth = this.ClientSize.Width;
                    formHeight = this.ClientSize.Height;
                    // Returning before base.WndProc keeps the default hit-test answer from
                    // replacing this one.
                    m.Result = (IntPtr)HT_CAPTION;
                    return;
                }
                if (pos.X >= this.ClientSize.Width - resizeBoarder
                   && pos.Y >= this.ClientSize.Height - resizeBoarder)
                {
                    formWidth = this.ClientSize.Width;
                    formHeight = this.ClientSize.Height;
                    // The corner answer covers the same 16-pixel square where
                    // FrmSystemBrowser_Paint draws the size grip, so the grip and the resize area
                    // match.
                    m.Result = (IntPtr)17;
                    return;
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// The form has no border of its own, so a one-pixel gray frame is drawn around the client
        /// area, with the size grip in the bottom-right 16-pixel square that WndProc treats as the
        /// resize corner.
        /// </summary>
        private void FrmSystemBrowser_Paint(object sender, PaintEventArgs e)
        {
            //Draw FormBorder
            System.Drawing.Rectangle rect = new System.Drawing.Rectangle(0, 0, this.ClientSize.Width, this.ClientSize.Height);
            Color frmbordercolor;
            frmbordercolor = ColorTranslator.FromHtml("#909090");
            ControlPaint.DrawBorder(e.Graphics, rect, frmbordercolor,
                                           ButtonBorderStyle.Solid);

            //Resize Bottom Right corner on Form
            rect = new System.Drawing.Rectangle(this.ClientSize.Width - 16, this.ClientSize.Height - 16, 16, 16);
            ControlPaint.DrawSizeGrip(e.Graphics, this.BackColor, rect);
        }

        /// <summary>
        /// Replaces the default background with three fills: a light vertical gradient over the top
        /// 60 pixels as a header, a flat fill from y 60 down, and last a 5-pixel blue band from y
        /// 50 to 55, drawn after the header so it lies over it.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            Rectangle r = new Rectangle(0, 0, ClientSize.Width, 60);
            Color clr = new Color();
            Color clr1 = new Color();
            clr = ColorTranslator.FromHtml("#fbfdfe");
            clr1 = ColorTranslator.FromHtml("#e5eff6");
            LinearGradientBrush lb = new LinearGradientBrush(r, clr, clr1, LinearGradientMode.Vertical);
            try
            {
                e.Graphics.FillRectangle(lb, r);
            }
            finally
            {
                if (lb != null) lb.Dispose();
            }
            r = new Rectangle(0, 60, ClientSize.Width, Height);
            // Both ends share one color, so this gradient is a solid fill; #eff3fa is 239, 243,
            // 250, the same as the form's BackColor.
            clr = ColorTranslator.FromHtml("#eff3fa");
            clr1 = ColorTranslator.FromHtml("#eff3fa");
            LinearGradientBrush lb1 = new LinearGradientBrush(r, clr, clr1, LinearGradientMode.Vertical);
            try
            {
                e.Graphics.FillRectangle(lb1, r);
            }
            finally
            {
                if (lb1 != null) lb1.Dispose();
            }
            r = new Rectangle(0, 50, ClientSize.Width, 5);
            clr = ColorTranslator.FromHtml("#74b6d8");
            clr1 = ColorTranslator.FromHtml("#619dcc");
            LinearGradientBrush lb2 = new LinearGradientBrush(r, clr, clr1, LinearGradientMode.Vertical);
            try
            {
                e.Graphics.FillRectangle(lb2, r);
            }
            finally
            {
                if (lb2 != null) lb2.Dispose();
            }
        }


        /// <summary>
        /// Null until OK is clicked with at least one node selected; after that it holds only the
        /// folders accepted on that click, not the caller's earlier entries.
        /// </summary>
        public Dictionary<string, string> BrowserFolderList
        {
            get { return selectedFolderList; }
        }

        /// <summary>
        /// Files accepted on the last OK click that had a selection, each with status "0"; null
        /// before that.
        /// </summary>
        public Dictionary<string, string> BrowserFileList
        {
            get { return selectedFileList; }
        }

        

        /// <summary>
        /// Merges the selected tree nodes into the caller's lists and closes with OK; with no node
        /// selected the result lists are left as they were. Each node's path is normalised, refused
        /// if it is the system drive root, and skipped if an existing entry covers it. Otherwise it
        /// replaces the entries beneath it and is recorded.
        /// </summary>
        private void pbOK_Click(object sender, EventArgs e)
        {
            long i;
            long selectedFilesCount = folderBrowser._tree.SelectedNodes.LongCount();
            string selectedPath = "";
            string xx;
            if (selectedFilesCount > 0)
            {
                selectedFolderList = new Dictionary<string,string>();
                selectedFileList = new Dictionary<string,string>();
                string keys;
                bool SelectedNodeIsAssociatedWithSelection = false;
                
                // Snapshots of the keys taken before the loop. Removals further down change the
                // dictionaries but not these arrays, so later indexes can name keys that are no
                // longer present.
                string[] FolderKeys = null;
                string[] FileKeys = null;
  
                if (selectedFolderListXML.Count > 0)
                {
            
                    FolderKeys = new string[selectedFolderListXML.Count];
                    selectedFolderListXML.Keys.CopyTo(FolderKeys, 0);
                }
                if (selectedFileListXML.Count > 0)
                {
                    FileKeys = new string[selectedFileListXML.Count];
                    selectedFileListXML.Keys.CopyTo(FileKeys, 0);
                }
                for (i = 0; i <= selectedFilesCount - 1; i++)
                {
                    // A node without a Tag ends the click early with the dialog still open;
                    // anything already written for earlier nodes stays written.
                    if (folderBrowser._tree.SelectedNodes[(int)i].Tag == null)
                    {
                        BringToFront();
                        return;
                    }
                    selectedPath = folderBrowser._tree.SelectedNodes[(int)i].Tag.ToString();
                    // A one-character tag such as "D" is a drive letter: "D:\" has no parent
                    // directory, so the path becomes "D:\".
                    if (selectedPath.Length == 1)
                    {
                        xx = selectedPath + ":\\";
                        if (new DirectoryInfo(xx).Parent == null)
                        {
                            selectedPath = xx;
                        }
                        else if (Directory.Exists(selectedPath))
                        {
                            selectedPath = selectedPath + "\\";
                        }
                    }
                    // Only the system drive root itself is refused, e.g. "C:\"; folders on it
                    // pass. The other selected nodes are still taken, so the entries that earlier
                    // nodes replaced are not lost.
                    if (!string.IsNullOrEmpty(Environment.SystemDirectory) && Path.GetPathRoot(Environment.SystemDirectory) == selectedPath)
                    {
                        FrmMessagebox.Show(Properties.Resources.Message230, "RenveNex", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.BringToFront();
                        continue;
                    }
                    SelectedNodeIsAssociatedWithSelection = false;
                    int maxcountoflist;
                    // maxcountoflist is the larger of the two counts, e.g. 3 folder entries and 1
                    // file entry give 3, so the loop reaches every index of the longer key array.
                    if (selectedFolderListXML.Count > selectedFileListXML.Count)
                    {
                        maxcountoflist = selectedFolderListXML.Count;
                    }
                    else if (selectedFolderListXML.Count < selectedFileListXML.Count)
                    {
                        maxcountoflist = selectedFileListXML.Count;
                    }
                    else
                    {
                        maxcountoflist = selectedFolderListXML.Count;
                    }
                    // At each index j the folder key and the file key at j are tested. Indexing
                    // past the shorter array, or reading a key already removed from its
                    // dictionary, throws inside the try blocks and is swallowed, so that test is
                    // simply passed over for that index.
                    for (int j = 0; j <= maxcountoflist - 1; j++)
                    {
                        try
                        {
                            // A folder entry at status "2" ends this iteration, so nothing at
                            // index j, folder or file, is compared against the selection.
                            if (selectedFolderListXML[FolderKeys[j]] == "2")
                            {
                                continue;
                            }
                        }

                        catch (Exception )
                        {
                        }
                        #region "Code To Avoid Duplicate Entries Keys"

                        try
                        {
                            if (selectedFileListXML[FileKeys[j]] == "2")
                            {
                                continue;
                            }
                        }

                        catch (Exception )
                        {
                        }

                        if (FolderKeys != null)
                        {
                            if (folderBrowser._tree.SelectedNodes[(int)i].Tag != null)
                            {
                                try
                                {
                                    // An earlier "C:\Data" covers a new "C:\Data\a.txt", so the
                                    // new path is not added; "C:\Data2" is not covered.
                                    if (FormOutofBoxMain.PathIsSameOrUnder(selectedPath, FolderKeys[j]))
                                    {
                                        SelectedNodeIsAssociatedWithSelection = true;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }

                        if (FileKeys != null)
                        {
                            if (folderBrowser._tree.SelectedNodes[(int)i].Tag != null)
                            {
                                try
                                {
                                    if (FormOutofBoxMain.PathIsSameOrUnder(selectedPath, FileKeys[j]))
                                    {
                                        SelectedNodeIsAssociatedWithSelection = true;
                                        break;
                                    }
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                        #endregion
                               
                    }
                    // Only a path that no existing entry covers goes on to replace entries and be
                    // recorded.
                    if (!SelectedNodeIsAssociatedWithSelection)
                    {
                        // Paths containing the user's Brivedor explorer path are never added and
                        // never replace earlier entries.
                        if (!selectedPath.Contains(ConfigurationReaderWriter.PersonalSettingsConfigurationReaderWriter.GetBrivedorExplorerPath(Credentials.userID)))
                        {
                            if (selectedFilesCount > 0)
                            {
                                #region "Code For Removing All The Items In '.xml' Alignd With Selected Path(If Not Associated)"

                                // Entries the new path covers are marked "2" and removed from the
                                // caller's dictionary. A Dictionary cannot change while it is
                                // enumerated, so the foreach stops after each removal and the
                                // while loop starts it again until a full pass removes nothing.
                                bool removedItem = true;
                                while (removedItem)
                                {
                                    removedItem = false;
                                    foreach (var keyValue in selectedFolderListXML.Keys)
                                    {
                                        if (folderBrowser._tree.SelectedNodes[(int)i].Tag != null)
                                        {
                                            // For example, a new "C:\Data" removes an earlier
                                            // "C:\Data\a.txt", but not "C:\Data2".
                                            if (FormOutofBoxMain.PathIsSameOrUnder(keyValue, selectedPath))
                                            {
                                                ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, keyValue, "2");

                                                selectedFolderListXML.Remove(keyValue);
                                                removedItem = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                // The same sweep runs over the caller's file entries.
                                removedItem = true;
                                while (removedItem)
                                {
                                    removedItem = false;
                                    foreach (var keyValue in selectedFileListXML.Keys)
                                    {
                                        if (folderBrowser._tree.SelectedNodes[(int)i].Tag != null)
                                        {
                                            if (FormOutofBoxMain.PathIsSameOrUnder(keyValue, selectedPath))
                                            {
                                                ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, keyValue, "2");

                                                selectedFileListXML.Remove(keyValue);
                                                removedItem = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                                #endregion
                            }
                            #region "xmlwriting"
                            if (folderBrowser._tree.SelectedNodes[(int)i].Tag != null)
                            {
                                // The path is recorded as "0" both in the stored settings and in a
                                // result list. A directory not yet listed, or listed at "2", goes
                                // to the folder list; an unlisted path goes to the file list only
                                // if it exists as a file. A listed directory with any other status
                                // adds nothing.
                                keys = selectedPath;
                                //codes for when selection is made on a directory which previously has selected sub paths
                                if (Directory.Exists(keys) && !selectedFolderListXML.ContainsKey(keys))
                                {
                                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, keys, "0");
                                    selectedFolderList.Add(keys, "0");
                                }
                                else if (selectedFolderListXML.ContainsKey(keys))
                                {
                                    if (selectedFolderListXML[keys] == "2")
                                    {
                                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, keys, "0");
                                        selectedFolderList.Add(keys, "0");
                                    }
                                }

                                //code for when selection is made on a file which previosuly has been selected as part of its directories
                                else if (!selectedFileListXML.ContainsKey(keys))
                                {
                                    if (File.Exists(keys))
                                    {
                                        ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, keys, "0");
                                        selectedFileList.Add(keys, "0");
                                    }
                                }
                                else if (selectedFileListXML.ContainsKey(keys) && selectedFileListXML[keys] == "2")
                                {
                                    ConfigurationReaderWriter.OFTBReaderWriter.OFTBSingleFileStatusWrite(Credentials.userID, keys, "0");
                                    selectedFolderList.Add(keys, "0");
                                }

                            }
                            #endregion
                        }
                    }
                }

            }
            // Reached once every node has been handled, refused and covered ones included; setting
            // DialogResult closes a form shown with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// Lets the caption label and the form body move the window: releasing mouse capture and
        /// sending WM_NCLBUTTONDOWN with HT_CAPTION starts Windows' usual title-bar drag.
        /// SendMessage returns after the drag ends, so the SizeAll cursor shows during the drag and
        /// the default returns afterwards.
        /// </summary>
        private void ForForm_Move_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Cursor = Cursors.SizeAll;
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                Cursor = Cursors.Default;

            }
        }

        /// <summary>
        /// The first column takes the client width minus 209 pixels, e.g. 459 - 209 = 250 at the
        /// designer size, so it grows and shrinks with the form.
        /// </summary>
        private void FormSystemBrowser_Resize(object sender, EventArgs e)
        {
            folderBrowser._tree.Columns[0].Width = this.ClientSize.Width - 209;
        }

        /// <summary>
        /// Closes with Cancel without touching any list; the close icon does the same.
        /// </summary>
        private void pbCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// These hover, leave and press handlers swap the images of the three picture-box buttons;
        /// leaving restores the normal image, including after a press.
        /// </summary>
        private void pbClose_MouseEnter(object sender, EventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close2;
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close1;
        }

        private void pbOK_MouseEnter(object sender, EventArgs e)
        {
            pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small2;
        }

        private void pbOK_MouseLeave(object sender, EventArgs e)
        {
            pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small1;
        }

        private void pbCancel_MouseEnter(object sender, EventArgs e)
        {
            pbCancel.Image = global::RenveNex.Properties.Resources.cancel_ovr; 
        }

        private void pbCancel_MouseLeave(object sender, EventArgs e)
        {
            pbCancel.Image = global::RenveNex.Properties.Resources.cancel_btn;
        }

        private void pbClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Draws "OK" over the button image at (28, 4), at 7 point above 96 DPI and 10 point
        /// otherwise, matching the smaller fonts FormSystemBrowser_Load sets at high DPI. The DPI
        /// comes from a Graphics of the form, and if creating the Verdana font or drawing with it
        /// throws, the text is drawn in Times New Roman.
        /// </summary>
        private void pbOK_Paint(object sender, PaintEventArgs e)
        {
            int DPI = 0;
            using (Graphics g = this.CreateGraphics())
            {
                DPI = (int)g.DpiX;
            }

            if (DPI > 96)
            {
                try
                {
                    using (Font regularBoldFont = new Font("Verdana", 7, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", regularBoldFont, Brushes.White, new Point(28, 4));
                    }
                }
                catch
                {
                    using (Font regularBoldFont = new Font("Times New Roman", 7, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", regularBoldFont, Brushes.White, new Point(28, 4));
                    }
                }
            }
            else
            {
                try
                {
                    using (Font regularBoldFont = new Font("Verdana", 10, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", regularBoldFont, Brushes.White, new Point(28, 4));
                    }
                }
                catch
                {
                    using (Font regularBoldFont = new Font("Times New Roman", 10, FontStyle.Bold))
                    {
                        e.Graphics.DrawString("OK", regularBoldFont, Brushes.White, new Point(28, 4));
                    }
                }
            }
        }

        /// <summary>
        /// AutoScaleMode is None, so the framework does not scale fonts; above 96 DPI, e.g. 120 DPI
        /// at 125% scaling, every control is switched to smaller fonts instead.
        /// </summary>
        private void FormSystemBrowser_Load(object sender, EventArgs e)
        {
            int DPI = 0;
            using (Graphics g = this.CreateGraphics())
            {
                DPI = (int)g.DpiX;
            }
            
            if (DPI > 96)
            {
                List<Control> allList = new List<Control>();
                ChangeFontForAllControls(this, allList);
            }
        }

        /// <summary>
        /// Sets every control beneath c, at any depth, to Verdana 7 point, then sets the caption
        /// label to Verdana 10 bold. That reset runs at every level of the recursion, so the
        /// caption ends bold whichever level reaches it last. Each font falls back to Times New
        /// Roman if constructing Verdana throws.
        /// </summary>
        private void ChangeFontForAllControls(Control c, List<Control> list)
        {
            foreach (Control control in c.Controls)
            {
                try
                {
                    control.Font = new System.Drawing.Font("Verdana", 7F, FontStyle.Regular);
                }
                catch
                {
                    control.Font = new System.Drawing.Font("Times New Roman", 7F, FontStyle.Regular);
                }

                if (control.Controls.Count > 0)
                {
                    ChangeFontForAllControls(control, list);
                }

            }

            try
            {
                lblFormCaption.Font = new System.Drawing.Font("Verdana", 10F,
                        FontStyle.Bold);
            }
            catch
            {
                lblFormCaption.Font = new System.Drawing.Font("Times New Roman", 10F,
                       FontStyle.Bold);
            }

        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.Image = global::RenveNex.Properties.Resources.ide_ico_close3;
        }


        private void pbOK_MouseDown(object sender, MouseEventArgs e)
        {
            pbOK.Image = global::RenveNex.Properties.Resources.ide_btn_small3;
        }
    }
}
