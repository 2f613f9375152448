/*
 * Starts the host and builds its frames: Main shows one frame and runs a message loop with no main
 * form. OpenFrame allocates an unmanaged record for each frame, has Module1 create the
 * WorkbookControl in it below the menu, initialises the control, gives Module1 its reference, and
 * wires the menus and resizing to the control's commands. Each frame owns its record, GCHandle and
 * Idle handler and frees them in FormClosed, and the shared frame count ends the loop after the
 * last frame closes.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MelmeVia.WorkbookControlLibrary;
using Microsoft.VisualC.MFC;

/// <summary>
/// The host program's start: each frame window hosts a WorkbookControl through Module1, all of
/// them in the one shared workbook set, with a menu bar that reaches the control's jobs.
/// </summary>
internal static unsafe class Program
{
    static int frames;
    static bool warned;

    [STAThread]
    private static void Main()
    {
        Application.EnableVisualStyles();
        OpenFrame().Show();
        // With no form passed, closing the first frame does not end the loop; only ExitThread in
        // FormClosed does.
        Application.Run();
    }

    static tagRECT BelowMenu(Form frame, MenuStrip menu)
    {
        tagRECT rect = new tagRECT();
        // SetRect takes right and bottom edges, not sizes: a 784 by 561 client area under a menu
        // ending at y 24 gives left 0, top 24, right 784, bottom 561.
        Module1.SetRect(&rect, 0, menu.Bottom, frame.ClientSize.Width, frame.ClientSize.Height);
        return rect;
    }

    static ToolStripMenuItem Add(ToolStripMenuItem parent, string text, Action action)
    {
        ToolStripMenuItem item = new ToolStripMenuItem(text);
        item.Click += delegate { action(); };
        parent.DropDownItems.Add(item);
        return item;
    }

    internal static Form OpenFrame()
    {
        Form frame = new Form { Size = new Size(800, 600) };
        MenuStrip menu = new MenuStrip();
        frame.MainMenuStrip = menu;
        frame.Controls.Add(menu);

        // The c_ManagedWorkbook record: the control's host window, then its GCHandle slot at 120.
        IntPtr record = Marshal.AllocHGlobal(sizeof(c_ManagedWorkbook));
        xh* reference = (xh*)((byte*)record + 120);
        *(int*)reference = (int)GCHandle.ToIntPtr(GCHandle.Alloc(null));
        tagRECT rect = BelowMenu(frame, menu);
        Module1.CreateWorkbookControl((xi*)record, 0x50000000u, &rect, Module1.abin((HWND__*)frame.Handle), 1);
        WorkbookControl control = Module1.GetWorkbookControl((xi*)record);
        // warned is static, so in one run only the first frame whose control reports a non-OK
        // result shows the message.
        if (control.InitWorkbookControl(0) != InitError.WIE_OK && !warned)
        {
            warned = true;
            MessageBox.Show(frame, "The current culture is neutral, so en-US is used.", "WorkbookHost");
        }
        Module1.AssignControlReference(reference, control);
        frame.Resize += delegate
        {
            tagRECT bounds = BelowMenu(frame, menu);
            Module1.ResizeWorkbook((c_ManagedWorkbook*)record, &bounds);
        };

        ToolStripMenuItem file = new ToolStripMenuItem("File"), edit = new ToolStripMenuItem("Edit"), format = new ToolStripMenuItem("Format");
        ToolStripMenuItem tools = new ToolStripMenuItem("Tools"), view = new ToolStripMenuItem("View"), sheets = new ToolStripMenuItem("Sheets");
        menu.Items.AddRange(new ToolStripItem[] { file, edit, format, tools, view, sheets });
        Add(file, "New window", () => OpenFrame().Show());
        Add(file, "Close", frame.Close);
        Add(edit, "Clear...", control.EditClear);
        Add(edit, "Sort...", control.SortDlg);
        Add(edit, "Delete...", control.EditDelete);
        Add(edit, "Insert...", control.EditInsert);
        Add(edit, "Paste Special", () => control.m_PasteSpecialCmd.PerformClick());
        Add(edit, "Go To...", () => control.m_GotoCmd.PerformClick());
        Add(edit, "Find...", () => control.m_FindCmd.PerformClick());
        Add(format, "Column width...", control.ColWidthDlg);
        Add(format, "Row height...", control.RowHeightDlg);
        Add(format, "Number...", control.FormatNumberDlg);
        Add(tools, "Calculation...", control.CalculationDlg);
        Add(tools, "Defined names...", control.DefinedNameDlg);
        Add(tools, "Page setup...", control.ShowPageSetupDlg);
        Add(tools, "Range explorer...", control.ShowRangeExplorerDlg);
        Add(tools, "Workbook explorer...", control.ShowWorkbookExplorerDlg);
        ToolStripMenuItem automatic = null;
        // automatic is declared first so that the lambda can read it; CheckOnClick flips Checked
        // before the Click handlers run, so the new state is passed, and because the item starts
        // checked, the first click sends false.
        automatic = Add(tools, "Automatic calculation", () => Module1.SetAutomaticCalculation((c_ManagedWorkbook*)record, automatic.Checked));
        automatic.CheckOnClick = true;
        automatic.Checked = true;
        Add(tools, "Colour selected cell...", delegate
        {
            using (ColorDialog colour = new ColorDialog())
            {
                if (colour.ShowDialog(frame) != DialogResult.OK)
                    return;
                SpreadsheetGear.IRange cell = control.m_WorkbookView.RangeSelection;
                Module1.LockWorkbookSet((c_ManagedWorkbook*)record);
                // The colour loses its alpha byte: opaque red, ARGB 0xFFFF0000, goes in as
                // 0xFF0000.
                Module1.SetCellColors((c_ManagedWorkbook*)record, control.ActiveSheet, cell.Row, cell.Column, 0, colour.Color.ToArgb() & 0xFFFFFF);
                Module1.ReleaseWorkbookSetLock((c_ManagedWorkbook*)record);
            }
        });
        Add(view, "Gridlines", () => control.ShowGridLines = !control.ShowGridLines);
        Add(view, "Headings", () => control.ShowColRowHeading = !control.ShowColRowHeading);
        Add(sheets, "Add sheet", () => control.NumSheets = control.NumSheets + 1);
        Add(sheets, "Remove last sheet", () => control.NumSheets = control.NumSheets - 1);

        EventHandler title = delegate
        {
            // The +1 shows ActiveSheet 0 as sheet 1; a modified workbook named W on the first of
            // three sheets reads "W - sheet 1 of 3 *".
            frame.Text = control.WorkbookName + " - sheet " + (control.ActiveSheet + 1) + " of " + control.NumSheets + (control.Modified ? " *" : "");
        };
        Application.Idle += title;
        frames++;
        frame.FormClosed += delegate
        {
            // Order matters: the Idle handler goes first so the title code no longer touches the
            // control, then the control leaves the set, then the GCHandle is freed while its slot
            // can still be read, and the record goes last.
            Application.Idle -= title;
            control.DeleteFromSet();
            GCHandle.FromIntPtr(new IntPtr(*(int*)reference)).Free();
            Marshal.FreeHGlobal(record);
            if (--frames == 0)
                Application.ExitThread();
        };
        return frame;
    }
}
