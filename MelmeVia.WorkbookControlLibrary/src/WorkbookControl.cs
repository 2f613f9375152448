/*
 * Hosts a spreadsheet view under a formula bar and puts its editing, formatting and explorer
 * dialogs behind simple methods and properties for a host form. All instances share one static
 * IWorkbookSet, which the first InitWorkbookControl call creates, and each instance adds its own
 * workbook to that set. InitWorkbookControl must run before the other members, because they read
 * m_Workbook, the view's active workbook or the detached context menu that it sets up. Edit
 * commands act on the view's current RangeSelection, show a modal dialog where the choice is
 * ambiguous and apply the result through SpreadsheetGear range calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

namespace MelmeVia.WorkbookControlLibrary
{
    /// <summary>
    /// Workbook Control
    /// </summary>
    public class WorkbookControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;

        public SpreadsheetGear.Windows.Forms.WorkbookView m_WorkbookView;
        private SpreadsheetGear.Windows.Forms.FormulaBar m_FormulaBar;

        /// <summary>
        /// Static and shared by every control, so the culture, calculation setting and custom
        /// functions chosen by the first initialization apply to all later instances.
        /// </summary>
        public static IWorkbookSet m_WorkbookSet;
        public IWorkbook m_Workbook;

        public IComment m_CurrentEditedComment;

        /// <summary>
        /// ExtractMenuCommands fills these from the view's built-in context menu items with
        /// matching names; any of them stays null if no item has that name.
        /// </summary>
        public ToolStripItem m_PasteSpecialCmd;
        public ToolStripItem m_GotoCmd;
        public ToolStripItem m_FindCmd;

        /// <summary>
        /// Counts constructed controls across all instances so that each control's name gets a
        /// number.
        /// </summary>
        static int m_ControlsCount;
        string m_ControlName;
        /// <summary>
        /// Keeps the view's original context menu after InitWorkbookControl detaches it from the
        /// view.
        /// </summary>
        ContextMenuStrip m_Menu;

        #region Construction/Destruction

        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
                components.Dispose();

            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkbookControl));
            this.m_WorkbookView = new SpreadsheetGear.Windows.Forms.WorkbookView();
            this.m_FormulaBar = new SpreadsheetGear.Windows.Forms.FormulaBar();
            this.SuspendLayout();
            // 
            // m_WorkbookView
            // 
            this.m_WorkbookView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_WorkbookView.Location = new System.Drawing.Point(0, 27);
            this.m_WorkbookView.Name = "m_WorkbookView";
            this.m_WorkbookView.Size = new System.Drawing.Size(550, 477);
            this.m_WorkbookView.TabIndex = 0;
            this.m_WorkbookView.WorkbookSetState = resources.GetString("m_WorkbookView.WorkbookSetState");
            // 
            // m_FormulaBar
            // 
            this.m_FormulaBar.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_FormulaBar.Location = new System.Drawing.Point(0, 0);
            this.m_FormulaBar.Name = "m_FormulaBar";
            this.m_FormulaBar.Size = new System.Drawing.Size(553, 27);
            this.m_FormulaBar.TabIndex = 1;
            this.m_FormulaBar.TabStop = false;
            // 
            // WorkbookControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_FormulaBar);
            this.Controls.Add(this.m_WorkbookView);
            this.Name = "WorkbookControl";
            this.Size = new System.Drawing.Size(553, 507);
            this.ResumeLayout(false);

        }
        #endregion

        public WorkbookControl()
        {
            InitializeComponent();
            // Post-increment, so the first control is named "WorkbookControl #0" and the second
            // "WorkbookControl #1".
            m_ControlName = "WorkbookControl #" + m_ControlsCount++;
        }

        /// <summary>
        /// Creates the shared set on first use, adds a new workbook for this control and connects
        /// it to the view. It returns WIE_OK unless the neutral-culture fallback below was taken.
        /// Calling it again on the same control adds another workbook to the set and replaces
        /// m_Workbook.
        /// </summary>
        public InitError InitWorkbookControl(int CultureInfoID)
        {
            InitError Err = InitError.WIE_OK;

            if (m_WorkbookSet == null)
            {
                System.Globalization.CultureInfo ci;
                // A nonzero ID selects that culture explicitly; zero means the thread's current
                // culture is used.
                if (CultureInfoID != 0)
                    ci = new System.Globalization.CultureInfo(CultureInfoID);
                else
                {
                    ci = System.Globalization.CultureInfo.CurrentCulture;
                    // A neutral culture is replaced by en-US, and the returned code tells the
                    // caller about the substitution.
                    if (ci.IsNeutralCulture)
                    {
                        ci = new System.Globalization.CultureInfo("en-US");
                        Err = InitError.WIE_NEUTRAL_CULTURE_ERR;
                    }
                }

                m_WorkbookSet = Factory.GetWorkbookSet(ci);

                m_WorkbookSet.BackgroundCalculation = false;

                // register custom Cross Functions
                m_WorkbookSet.Add(CrossOverFunction.SingleInstance);
                m_WorkbookSet.Add(CrossFromAboveFunction.SingleInstance);
                m_WorkbookSet.Add(CrossFromBelowFunction.SingleInstance);
            }

            // Every call adds a new workbook, even when the set already existed.
            m_Workbook = m_WorkbookSet.Workbooks.Add();

            m_WorkbookView.ActiveWorkbook = m_Workbook;
            
            m_WorkbookView.ActiveWorkbookSet = m_WorkbookSet;
            m_WorkbookView.BackgroundCalculation = false;
            // The menu must be captured before it is detached, because ExtractMenuCommands reads
            // its items from m_Menu.
            m_Menu = m_WorkbookView.ContextMenuStrip;
            m_WorkbookView.ContextMenuStrip = null;

            ExtractMenuCommands();

            m_WorkbookView.ShapeSelectionChanged += ShapeSelectionChangedEventHandler;

            return Err;
        }

        /// <summary>
        /// Closes this control's workbook and then disposes the control, so the control must not be
        /// used afterwards; the static set stays in place for the other instances.
        /// </summary>
        public void DeleteFromSet()
        {
            //OK. It is impossible to delete Workbook from an exising WorkbookSet.
            m_Workbook.Close();

            Dispose(true);
        }

        /// <summary>
        /// Lays out the view below the formula bar. Example: a 553x507 client area with a 27-pixel
        /// bar places the view at (0,27) with size 553x480, taking the width from the bar, which is
        /// docked to the top.
        /// </summary>
        public void OnResizeControl()
        {
            Size cs = this.ClientSize;
            Point wvLocation = new Point();
            wvLocation.X = 0;
            wvLocation.Y = m_FormulaBar.Size.Height;

            cs.Height = cs.Height - m_FormulaBar.Size.Height;
            cs.Width = m_FormulaBar.Size.Width;

            m_WorkbookView.Location = wvLocation;
            m_WorkbookView.Size = cs;
       }

        #region Edit
        /// <summary>
        /// Shows the clear dialog and applies the chosen option to the current selection; ClearAll
        /// removes comments as well as calling Clear. On Cancel nothing changes, and the dialog is
        /// disposed in both cases.
        /// </summary>
        public void EditClear()
        {
            ClearDlg dlg = new ClearDlg();

            DialogResult res = dlg.ShowDialog();
            if( res == DialogResult.OK )
            {
                ClearDlg.ClearOptions opt = dlg.GetOption();
                IRange range = m_WorkbookView.RangeSelection;

                switch( opt )
                {
                    case ClearDlg.ClearOptions.ClearAll:
                        range.Clear();
                        range.ClearComments();
                        break;
                    case ClearDlg.ClearOptions.ClearComments:
                        range.ClearComments();
                        break;
                    case ClearDlg.ClearOptions.ClearFormats:
                        range.ClearFormats();
                        break;
                    case ClearDlg.ClearOptions.ClearValues:
                        range.ClearContents();
                        break;
                }
            }
            
            dlg.Close();
            dlg.Dispose();
        }

        /// <summary>
        /// Builds sort keys from the dialog's 1-based key numbers and sorts the selection in place.
        /// Blank, non-numeric, zero and negative keys are dropped, and so are keys beyond the
        /// selection's extent. All keys share one sort order and the TextAsNumbers option.
        /// </summary>
        public void SortDlg()
        {
            using (SortDlg dlg = new SortDlg())
            {
                // The selection is captured before the dialog opens.
                IRange range = m_WorkbookView.RangeSelection;
                if( dlg.ShowDialog() == DialogResult.OK )
                {
                    string[] keys = dlg.Keys;

                    // Returning here still disposes the dialog through the using block.
                    if (keys == null || keys.Length == 0)
                        return;
                
                    SpreadsheetGear.SortOrder Order = dlg.Order ? SpreadsheetGear.SortOrder.Ascending : SpreadsheetGear.SortOrder.Descending;
                    SortOrientation SortBy = dlg.SortByRows ? SortOrientation.Rows : SortOrientation.Columns;

                    List<SortKey> sortkeys = new List<SortKey>();

                    foreach (string k in keys)
                    {
                        if( k.Length > 0 )
                        {
                            int nrow = -1;
                            if (int.TryParse(k, out nrow) && nrow > 0)
                            {
                                //The key number is 1-based, the offset is 0-based
                                nrow--;

                                // Example: sorting by Columns over a 5-row selection, key "5"
                                // becomes offset 4 and is kept, while key "6" becomes 5 and is
                                // skipped.
                                if( SortBy == SortOrientation.Columns && nrow >= range.RowCount )
                                    continue;
                                if( SortBy == SortOrientation.Rows && nrow >= range.ColumnCount )
                                    continue;

                                sortkeys.Add(new SpreadsheetGear.SortKey( nrow, Order, SortDataOption.TextAsNumbers));
                            }
                        }
                    }
                    // If every key was dropped, an empty key array is still passed to Sort.
                    range.Sort( SortBy, false, sortkeys.ToArray() );
                }
            }
        }

        /// <summary>
        /// Prefills the dialog with the selection's column width, or with the dialog's WrongWidth
        /// sentinel when the selected columns have no single defined width. Only a width greater
        /// than that sentinel is applied.
        /// </summary>
        public void ColWidthDlg()
        {
            ColumnWidthDlg dlg = new ColumnWidthDlg();

            double oldWidth = dlg.WrongWidth;
            IRange range = m_WorkbookView.RangeSelection;

            // The width is read from the top-left cell because ColumnWidthDefined means all
            // selected columns share one width.
            if (range.ColumnWidthDefined)
                oldWidth = range.Cells[0, 0].ColumnWidth;
            dlg.ColumnWidth = oldWidth;

            DialogResult res = dlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                // The selection is read again after the modal dialog closes.
                range = m_WorkbookView.RangeSelection;
                //ok. set new width only if it is applicable.
                if (dlg.ColumnWidth > dlg.WrongWidth)
                    range.ColumnWidth = dlg.ColumnWidth;
            }

            dlg.Close();
            dlg.Dispose();
        }

        /// <summary>
        /// Works like ColWidthDlg for row height: a selection without a single row height shows
        /// WrongHeight, and only a height above it is applied.
        /// </summary>
        public void RowHeightDlg()
        {
            RowHeightDlg dlg = new RowHeightDlg();

            double oldHeight = dlg.WrongHeight;
            IRange range = m_WorkbookView.RangeSelection;

            if (range.RowHeightDefined)
                oldHeight = range.Cells[0, 0].RowHeight;
            dlg.RowHeight = oldHeight;

            DialogResult res = dlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                range = m_WorkbookView.RangeSelection;
                //ok. set new height only if it is applicable.
                if (dlg.RowHeight > dlg.WrongHeight)
                    range.RowHeight = dlg.RowHeight;
            }

            dlg.Close();
            dlg.Dispose();
        }

        /// <summary>
        /// Entire rows or columns are deleted directly without asking. Otherwise the dialog's
        /// checked option picks one action: delete whole rows, delete whole columns, or shift the
        /// remaining cells left or up. Because the radio buttons are exclusive, at most one of the
        /// four branches below runs.
        /// </summary>
        public void EditDelete()
        {
            IRange range = m_WorkbookView.RangeSelection;

            if (range.IsEntireColumns || range.IsEntireRows)
            {
                //OK. Simply delete the entire Column or Row(s).
                range.Delete();
                return;
            }

            // false selects the delete wording and the Left and Up directions.
            DeleteInsertDlg dlg = new DeleteInsertDlg(false);
            DialogResult res = dlg.ShowDialog();
            if( res == DialogResult.OK )
            {
                if( dlg.EntireRow )
                    range.EntireRow.Delete();
                if( dlg.EntireColumn )
                    range.EntireColumn.Delete();
                if( dlg.ShiftHDir == DeleteInsertDlg.ShiftHDirection.ShiftLeft )
                    range.Delete( DeleteShiftDirection.Left );
                if( dlg.ShiftVDir == DeleteInsertDlg.ShiftVDirection.ShiftUp )
                    range.Delete( DeleteShiftDirection.Up );
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Insert counterpart of EditDelete: whole rows or columns are inserted at once, and
        /// otherwise the dialog chooses between entire row, entire column, shift right and shift
        /// down.
        /// </summary>
        public void EditInsert()
        {
            IRange range = m_WorkbookView.RangeSelection;

            if (range.IsEntireColumns || range.IsEntireRows)
            {
                //OK. Simply Insert the entire Column or Row(s).
                range.Insert();
                return;
            }

            DeleteInsertDlg dlg = new DeleteInsertDlg(true);
            DialogResult res = dlg.ShowDialog();
            if (res == DialogResult.OK)
            {
                if (dlg.EntireRow)
                    range.EntireRow.Insert();
                if (dlg.EntireColumn)
                    range.EntireColumn.Insert();
                if (dlg.ShiftHDir == DeleteInsertDlg.ShiftHDirection.ShiftRight)
                    range.Insert(InsertShiftDirection.Right);
                if (dlg.ShiftVDir == DeleteInsertDlg.ShiftVDirection.ShiftDown)
                    range.Insert(InsertShiftDirection.Down);
            }
            dlg.Dispose();
        }
        #endregion Edit

        #region Format

        /// <summary>
        /// Opens a non-modal range explorer owned by the view and limited to the number format
        /// category.
        /// </summary>
        public void FormatNumberDlg()
        {
            RangeExplorerCategoryFlags cats = RangeExplorerCategoryFlags.NumberFormat;
            RangeExplorer re = new RangeExplorer( m_WorkbookSet, cats );
            re.Show(m_WorkbookView);
            re.Text = "MelmeVia Range Explorer";
        }

        #endregion Format

        #region Calculation

        /// <summary>
        /// Opens the workbook explorer and selects its node titled "WorkbookSet"; the empty
        /// sub-node name means that node itself is selected.
        /// </summary>
        public void CalculationDlg()
        {
            WorkbookExplorer we = new WorkbookExplorer( m_WorkbookSet );
            we.Show( m_WorkbookView );
            SelectWorkbookExplorerNode( we, "WorkbookSet", "" );
        }

        #endregion Calculation

        #region ShowDialogs

        public void DefinedNameDlg()
        {
            WorkbookExplorer we = new WorkbookExplorer( m_WorkbookSet );
            we.Show( m_WorkbookView );
            // Selects the "Defined Names" node found under the node named after the active
            // worksheet.
            SelectWorkbookExplorerNode( we, m_WorkbookView.ActiveWorksheet.Name, "Defined Names" );
        }

        public void ShowPageSetupDlg()
        {
            WorkbookExplorer we = new WorkbookExplorer( m_WorkbookSet );
            we.Show( m_WorkbookView );
            SelectWorkbookExplorerNode( we, m_WorkbookView.ActiveWorksheet.Name, "Page Setup" );
            we.Text = "MelmeVia Range Explorer";
        }

        public void ShowRangeExplorerDlg()
        {
            RangeExplorer re = new RangeExplorer( m_WorkbookSet );
            re.Show(m_WorkbookView);
            re.Text = "MelmeVia Range Explorer";
        }

        public void ShowWorkbookExplorerDlg()
        {
            WorkbookExplorer we = new WorkbookExplorer( m_WorkbookSet );
            we.Show( m_WorkbookView );
            we.Text = "MelmeVia Workbook Explorer";
        }

        //Helper functions for ShowDialogs
        private void ExtractMenuCommands()
        {
            // Only top-level items are scanned; if a name occurs more than once, the last match is
            // the one stored.
            ToolStripItemCollection items = m_Menu.Items;
            
            foreach (ToolStripItem menuItem in items)
            {
                if (menuItem.Name == "pasteSpecialMenuItem")
                    m_PasteSpecialCmd = menuItem;
                if (menuItem.Name == "gotoMenuItem")
                    m_GotoCmd = menuItem;
                if (menuItem.Name == "findReplaceMenuItem")
                    m_FindCmd = menuItem;
            }
        }

        /// <summary>
        /// Depth-first, pre-order search: the start node is tested before its children, and the
        /// first match in that order wins. Returns null when no node in the subtree has exactly
        /// that text, compared case-sensitively.
        /// </summary>
        TreeNode FindTreeNodeByText(TreeNode StartNode, string Text)
        {
            TreeNode ret = null;

            if (StartNode.Text == Text)
                return StartNode;

            foreach (TreeNode node in StartNode.Nodes)
            {
                ret = FindTreeNodeByText(node, Text);
                if (ret != null)
                    return ret;
            }
            return null;
        }

        /// <summary>
        /// Looks for TreeViews exactly three control levels below the explorer. If NodeName, or
        /// SubNodeName below it, matches nothing, the selection is left unchanged.
        /// </summary>
        private void SelectWorkbookExplorerNode(WorkbookExplorer Explorer, string NodeName, string SubNodeName)
        {
            foreach (Control c in Explorer.Controls)
            {
                foreach (Control cc in c.Controls)
                {
                    foreach (Control ccc in cc.Controls)
                    {
                        TreeView tv = null;
                        if (ccc is TreeView)
                        {
                            tv = (TreeView)ccc;
                            TreeNode foundNode = null;
                            foreach (TreeNode n in tv.Nodes)
                            {
                                foundNode = FindTreeNodeByText(n, NodeName);
                                if (foundNode != null)
                                    break;
                            }
                            if (foundNode != null)
                            {
                                TreeNode selNode = null;
                                // An empty SubNodeName selects the matched node; otherwise the
                                // sub-node is searched for only among that node's descendants.
                                if (SubNodeName.Length == 0)
                                    selNode = foundNode;
                                else
                                {
                                    foreach (TreeNode n in foundNode.Nodes)
                                    {
                                        selNode = FindTreeNodeByText(n, SubNodeName);
                                        if (selNode != null)
                                            break;
                                    }
                                }
                                // If no sub-node matches, this TreeView's selection is left alone
                                // and the loop moves on to the next control.
                                if (selNode == null)
                                    continue;
                                // EnsureVisible expands and scrolls to the node before it is
                                // selected.
                                selNode.EnsureVisible();
                                tv.SelectedNode = selNode;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same three control levels as SelectWorkbookExplorerNode and, in each TreeView
        /// it finds, selects the first child of the first root node. This requires each such
        /// TreeView to have a root node with at least one child.
        /// </summary>
        private void SelectRangeExplorerNode(RangeExplorer Explorer, int Node, int SubNode)
        {
            foreach (Control c in Explorer.Controls)
            {
                foreach (Control cc in c.Controls)
                {
                    foreach (Control ccc in cc.Controls)
                    {
                        TreeView tv = null;
                        if (ccc is TreeView)
                        {
                            tv = (TreeView)ccc;
                            TreeNode nodeWBS = tv.Nodes[0];
                            TreeNode node = nodeWBS.Nodes[0];
                            node.EnsureVisible();
                            tv.SelectedNode = node;
                        }
                    }
                }
            }
        }

        #endregion ShowDialogs

        #region ShapesExtension

        /// <summary>
        /// Any change in shape selection hides the comment tracked as being edited and drops the
        /// reference to it.
        /// </summary>
        private void ShapeSelectionChangedEventHandler(Object sender, ShapeSelectionChangedEventArgs e)
        {
            if( m_CurrentEditedComment != null )
            {
                m_CurrentEditedComment.Visible = false;
                m_CurrentEditedComment = null;
            }
        }

        #endregion ShapesExtension

        #region Properties
        //Modified property--
        public bool Modified
        {
            get
            {
                return m_Workbook.IsModified;
            }
            set
            {
                m_Workbook.IsModified = value;
            }
        }

        //ShowGridLines property
        public bool ShowGridLines
        {
            get
            {
                // Reads the window settings of the active worksheet, so the value follows
                // whichever sheet is active at the time of the call.
                IWorksheetWindowInfo wvInfo = m_WorkbookView.ActiveWorksheetWindowInfo;
                return wvInfo.DisplayGridlines;
            }
            set
            {
                IWorksheetWindowInfo wvInfo = m_WorkbookView.ActiveWorksheetWindowInfo;
                wvInfo.DisplayGridlines = value;
            }
        }

        //ShowColRowHeading property
        public bool ShowColRowHeading
        {
            get
            {
                IWorksheetWindowInfo wvInfo = m_WorkbookView.ActiveWorksheetWindowInfo;
                return wvInfo.DisplayHeadings;
            }
            set
            {
                IWorksheetWindowInfo wvInfo = m_WorkbookView.ActiveWorksheetWindowInfo;
                wvInfo.DisplayHeadings = value;
            }
        }

        public int ActiveSheet
        {
            get
            {
                // Returns the active sheet's Index as reported by ISheet.
                ISheet sheet = m_Workbook.ActiveSheet;
                return sheet.Index;
            }
        }

        public int NumSheets
        {
            get
            {
                // Any exception, such as a read before InitWorkbookControl has set m_Workbook,
                // yields 0.
                try
                {
                    return m_Workbook.Worksheets.Count;
                }
                catch
                {
                    return 0;
                }
            }
            set
            {
                // Zero or negative counts are ignored, so this setter never removes the last
                // sheet.
                if (value <= 0)
                    return;

                if (value > m_Workbook.Worksheets.Count )
                {
                    // Grows the workbook by appending worksheets until the count matches.
                    while (m_Workbook.Worksheets.Count < value)
                    {
                        m_Workbook.Worksheets.Add();
                    }
                }
                else if( value < m_Workbook.Worksheets.Count )
                {
                    while (m_Workbook.Worksheets.Count > value)
                    {
                        // Shrinks from the end: going from 3 sheets to 1 deletes the sheet at
                        // index 2, then the one at index 1.
                        IWorksheet sheet = m_Workbook.Worksheets[ m_Workbook.Worksheets.Count - 1 ];
                        sheet.Delete();
                    }
                }
            }
        }

        public string WorkbookName
        {
            get { return m_Workbook.FullName; }
            set
            {
                // An empty name is ignored and the current name is kept.
                if( value.Length > 0 )
                    m_Workbook.FullName = value;
            }
        }

        public bool CanUndo
        {
            get
            {
                // Undo is reported as unavailable while a cell is being edited, even if the
                // command manager has history.
                return (m_WorkbookView.ActiveCommandManager.CanUndo && !m_WorkbookView.IsEditing);
            }
        }
        #endregion
    }
}
