/*
 * xUnit tests that drive WorkbookControl end to end. Each test builds a control through
 * Ui.NewControl, fills cells, arms Ui.When before calling any command that opens a modal dialog,
 * then reads the result back through the view's worksheet. Several tests reach into the control's
 * m_ fields and the static m_WorkbookSet that all controls share, so a test that resets or
 * reconfigures that set affects later tests. Explorer windows that open without blocking are found
 * afterwards in Application.OpenForms and closed by the test.
 */
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using MelmeVia.WorkbookControlLibrary;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;
using Xunit;

public class WorkbookControlTests
{
    [Fact]
    public void InitWorkbookControl_AddsAWorkbookAndTakesTheViewsCommands()
    {
        WorkbookControl control = new WorkbookControl();
        // Before InitWorkbookControl there is no workbook, so NumSheets reads 0; init adds one
        // with a single sheet.
        Assert.Equal(0, control.NumSheets);
        Assert.Equal(InitError.WIE_OK, control.InitWorkbookControl(1033));
        Assert.Equal(1, control.NumSheets);
        Assert.Same(control.m_Workbook, control.m_WorkbookView.ActiveWorkbook);
        // The view's own context menu is removed, while the Go To, Find and Paste Special items
        // are kept as separate commands, checked here by their names.
        Assert.Null(control.m_WorkbookView.ContextMenuStrip);
        Assert.Equal("gotoMenuItem", control.m_GotoCmd.Name);
        Assert.Equal("findReplaceMenuItem", control.m_FindCmd.Name);
        Assert.Equal("pasteSpecialMenuItem", control.m_PasteSpecialCmd.Name);
    }

    [Fact]
    public void InitWorkbookControl_WarnsOfANeutralCultureAndUsesEnUs()
    {
        CultureInfo before = Thread.CurrentThread.CurrentCulture;
        // Clearing the shared set makes this init create it again under the neutral culture set
        // below. The first call reports the neutral culture yet builds the set as en-US, and a
        // second control that reuses that set initialises without error.
        WorkbookControl.m_WorkbookSet = null;
        Thread.CurrentThread.CurrentCulture = new CultureInfo("de");
        try
        {
            WorkbookControl control = new WorkbookControl();
            Assert.Equal(InitError.WIE_NEUTRAL_CULTURE_ERR, control.InitWorkbookControl(0));
            Assert.Equal("en-US", ((WorkbookSet)WorkbookControl.m_WorkbookSet).Culture.Name);
            Assert.Equal(InitError.WIE_OK, new WorkbookControl().InitWorkbookControl(0));
        }
        finally
        {
            // Restores the thread culture so later tests format numbers as before.
            Thread.CurrentThread.CurrentCulture = before;
        }
    }

    [Fact]
    public void OnResizeControl_PutsTheViewUnderTheFormulaBar()
    {
        WorkbookControl control = Ui.NewControl();
        control.Size = new System.Drawing.Size(600, 400);
        control.OnResizeControl();
        // The formula bar keeps its own height at the top and the view fills the rest; for
        // example, a bar 20 high gives the view location (0, 20) and size 600x380.
        int bar = control.Controls.OfType<FormulaBar>().Single().Height;
        Assert.Equal(new System.Drawing.Point(0, bar), control.m_WorkbookView.Location);
        Assert.Equal(new System.Drawing.Size(600, 400 - bar), control.m_WorkbookView.Size);
    }

    /// <summary>
    /// Each row starts from A1 holding 5 with format 0.00 and a comment, then picks a radio option
    /// and a button. It expects the shown text, the format (null counts as General) and whether the
    /// comment remains; Cancel leaves all three as they were.
    /// </summary>
    [Theory]
    [InlineData("m__ClearAll", "OK", "", "General", false)]
    [InlineData("m__ClearComments", "OK", "5.00", "0.00", false)]
    [InlineData("m__ClearFormats", "OK", "5", "General", true)]
    [InlineData("m__ClearValues", "OK", "", "0.00", true)]
    [InlineData("m__ClearValues", "Cancel", "5.00", "0.00", true)]
    public void EditClear_ClearsWhatTheDialogChose(string option, string button, string text, string format, bool comment)
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "5");
        Ui.Select(control, "A1");
        Range a1 = (Range)control.m_WorkbookView.RangeSelection;
        a1.NumberFormat = "0.00";
        a1.AddComment("note");
        Ui.When("Clear", f => { Ui.Check(f, option); Ui.Press(f, button); });
        control.EditClear();
        Assert.Equal(text, Ui.Text(control, "A1"));
        Assert.Equal(format, a1.NumberFormat ?? "General");
        // Get can return null once the cell is cleared entirely, so the comment check guards
        // against that first.
        Assert.Equal(comment, Ui.Sheet(control).Get(0, 0) != null && Ui.Sheet(control).Get(0, 0).Comment != null);
    }

    [Fact]
    public void SortDlg_SortsTheRowsByTheTypedColumn()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "b", "c", "a");
        Ui.Put(control, "B1", "2", "10", "1");
        Ui.Select(control, "A1:B3");
        // Key 2 with descending order sorts rows by column B as numbers, 10 > 2 > 1, so the
        // letters in A come out c, b, a. A text sort would have put 2 above 10.
        Ui.When("Sort", f => { Ui.Type(f, "m__Key1", "2"); Ui.Check(f, "m__Descending"); Ui.Press(f, "OK"); });
        control.SortDlg();
        Assert.Equal(new[] { "c", "b", "a" }, new[] { "A1", "A2", "A3" }.Select(a => Ui.Text(control, a)));
    }

    [Fact]
    public void SortDlg_IgnoresEmptyTextZeroNegativeAndKeysPastTheRange()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "1", "2", "3");
        Ui.Put(control, "B1", "3", "1", "2");
        Ui.Put(control, "C1", "1", "1", "1");
        Ui.Select(control, "A1:B3");
        // x is not a number, 0 is too low and 3 is past the two-column selection, so no key is
        // usable and B1 keeps 3. Column C lies outside the selection.
        Ui.When("Sort", f => { Ui.Type(f, "m__Key1", "x"); Ui.Type(f, "m__Key2", "0"); Ui.Type(f, "m__Key3", "3"); Ui.Press(f, "OK"); });
        control.SortDlg();
        Assert.Equal("3", Ui.Text(control, "B1"));
        // Key 1 is now -1 and is ignored, while key 3 is 2, which is usable on its own. Rows
        // (1,3), (2,1), (3,2) sorted ascending on B give A values 2, 3, 1.
        Ui.When("Sort", f => { Ui.Type(f, "m__Key1", "-1"); Ui.Type(f, "m__Key3", "2"); Ui.Press(f, "OK"); });
        control.SortDlg();
        Assert.Equal(new[] { "2", "3", "1" }, new[] { "A1", "A2", "A3" }.Select(a => Ui.Text(control, a)));
    }

    [Fact]
    public void SortDlg_SortsColumnsByTheTypedRow()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "3");
        Ui.Put(control, "B1", "1");
        Ui.Put(control, "C1", "2");
        Ui.Select(control, "A1:C1");
        // m__SortColumns orders the columns of the selection by the values in its first row: 3, 1,
        // 2 becomes 1, 2, 3.
        Ui.When("Sort", f => { Ui.Type(f, "m__Key1", "1"); Ui.Check(f, "m__SortColumns"); Ui.Press(f, "OK"); });
        control.SortDlg();
        Assert.Equal(new[] { "1", "2", "3" }, new[] { "A1", "B1", "C1" }.Select(a => Ui.Text(control, a)));
    }

    [Fact]
    public void ColWidthDlgAndRowHeightDlg_ShowAndSetTheSize()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Select(control, "B2:C3");
        string shown = null;
        // The box shows the selection's current width and is read before the new width is typed.
        Ui.When("Column Width", f => { shown = Ui.Find<TextBox>(f, "m__Size").Text; Ui.Type(f, "m__Size", "20"); Ui.Press(f, "OK"); });
        control.ColWidthDlg();
        // The expected width is formatted with the current culture, matching what the box shows.
        Assert.Equal(8.43.ToString(), shown);
        Ui.When("Row Height", f => { Ui.Type(f, "m__Size", "30"); Ui.Press(f, "OK"); });
        control.RowHeightDlg();
        IRange range = control.m_WorkbookView.RangeSelection;
        // Both sizes apply to every column and row of B2:C3. range[1,1] is C3, set to 30, while
        // range[2,0] is B4, below the selection, which keeps the default 15.
        Assert.Equal(20, range.ColumnWidth);
        Assert.Equal(30, range[1, 1].RowHeight);
        Assert.Equal(15, range[2, 0].RowHeight);
    }

    [Fact]
    public void ColWidthDlg_MixedWidthsShowEmptyAndAnEmptyBoxChangesNothing()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Select(control, "B1");
        // Only column B gets width 12, so A1:B1 then spans two different widths.
        control.m_WorkbookView.RangeSelection.ColumnWidth = 12;
        Ui.Select(control, "A1:B1");
        string shown = null;
        Ui.When("Column Width", f => { shown = Ui.Find<TextBox>(f, "m__Size").Text; Ui.Press(f, "OK"); });
        control.ColWidthDlg();
        // Mixed widths show an empty box, and OK on it applies nothing, so the widths stay
        // different and ColumnWidthDefined stays false.
        Assert.Equal("", shown);
        Assert.False(control.m_WorkbookView.RangeSelection.ColumnWidthDefined);
        // A negative height is refused and the row keeps 15.
        Ui.When("Row Height", f => { Ui.Type(f, "m__Size", "-1"); Ui.Press(f, "OK"); });
        control.RowHeightDlg();
        Assert.Equal(15, control.m_WorkbookView.RangeSelection.RowHeight);
    }

    /// <summary>
    /// Each row gives B1's text afterwards and where the texts b1 and b2 end up. Deleting left
    /// pulls C1 into B1, and deleting up or the whole row pulls b2 into B1. Inserting right pushes
    /// b1 to C1, inserting down pushes b1 to B2 and b2 to B3, and inserting a column moves both to
    /// column C.
    /// </summary>
    [Theory]
    [InlineData(false, "m__ShiftHorizontal", "C1", "B1", "B2")]
    [InlineData(false, "m__ShiftVertical", "b2", "", "B1")]
    [InlineData(false, "m__EntireRow", "b2", "", "B1")]
    [InlineData(true, "m__ShiftHorizontal", "", "C1", "B2")]
    [InlineData(true, "m__ShiftVertical", "", "B2", "B3")]
    [InlineData(true, "m__EntireColumn", "", "C1", "C2")]
    public void EditDeleteAndEditInsert_ShiftWhatTheDialogChose(bool insert, string option, string b1, string movedB1To, string movedB2To)
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "B1", "b1", "b2");
        Ui.Put(control, "C1", "C1");
        Ui.Put(control, "A2", "A2");
        Ui.Select(control, "B1");
        // The insert dialog confirms with Insert and the delete dialog with Delete, not OK.
        Ui.When(insert ? "Insert Cells" : "Delete Cells", f => { Ui.Check(f, option); Ui.Press(f, insert ? "Insert" : "Delete"); });
        if (insert)
        {
            control.EditInsert();
            Assert.Equal("b1", Ui.Text(control, movedB1To));
        }
        else
            control.EditDelete();
        Assert.Equal(b1, Ui.Text(control, "B1"));
        Assert.Equal("b2", Ui.Text(control, movedB2To));
    }

    [Fact]
    public void EditDeleteAndEditInsert_TakeWholeRowsWithoutAsking()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "1", "2");
        Ui.Select(control, "A1");
        control.m_WorkbookView.RangeSelection.RowHeight = 40;
        // No dialog is armed for a whole-row selection, so both commands must act without opening
        // one or the modal form would never close.
        Ui.Sheet(control).Selection = (Range)control.m_WorkbookView.RangeSelection.EntireRow;
        control.EditDelete();
        Assert.Equal("2", Ui.Text(control, "A1"));
        // Deleting row 1 removes its height of 40 as well; the row that moved up has the default
        // 15.
        Assert.Equal(15, control.m_WorkbookView.RangeSelection.RowHeight);
        control.EditInsert();
        Assert.Equal("2", Ui.Text(control, "A2"));
    }

    static Form OpenForm(string title)
    {
        // Last picks the newest window with the title, since earlier explorer windows of the same
        // title may still be open.
        return Application.OpenForms.Cast<Form>().Last(f => f.Text == title);
    }

    [Fact]
    public void FormatNumberDlg_SetsOnlyTheNumberFormatOfTheSelection()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "5");
        Ui.Select(control, "A1");
        control.FormatNumberDlg();
        Form explorer = OpenForm("MelmeVia Range Explorer");
        // The number-format explorer hides the fill-colour button that the full Range Explorer
        // shows.
        Assert.DoesNotContain(Ui.All(explorer).OfType<Button>(), b => b.Text.Contains("colour"));
        // The explorer's only text box takes the number format, and OK applies it so 5 shows as
        // 5.00.
        Explorer(explorer).Text = "0.00";
        Ui.Press(explorer, "OK");
        Assert.Equal("5.00", Ui.Text(control, "A1"));
        control.ShowRangeExplorerDlg();
        explorer = OpenForm("MelmeVia Range Explorer");
        Assert.Contains(Ui.All(explorer).OfType<Button>(), b => b.Text == "Fill colour...");
        explorer.Close();
    }

    static TextBox Explorer(Form explorer)
    {
        return Ui.All(explorer).OfType<TextBox>().Single();
    }

    [Fact]
    public void ExplorerDialogs_SelectTheirNodes()
    {
        WorkbookControl control = Ui.NewControl();
        // Each command opens an explorer with a tree node chosen for it, while the plain Workbook
        // Explorer opens with no node selected.
        control.CalculationDlg();
        Assert.Equal("WorkbookSet", Selected(OpenForm("Workbook Explorer")));
        control.DefinedNameDlg();
        Assert.Equal("Defined Names", Selected(OpenForm("Workbook Explorer")));
        control.ShowPageSetupDlg();
        Assert.Equal("Page Setup", Selected(OpenForm("MelmeVia Range Explorer")));
        control.ShowWorkbookExplorerDlg();
        Assert.Null(Ui.All(OpenForm("MelmeVia Workbook Explorer")).OfType<TreeView>().Single().SelectedNode);
        // Copying to a list first lets forms close without changing the collection being walked;
        // closing them keeps later title lookups from finding stale windows.
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            f.Close();
    }

    static string Selected(Form explorer)
    {
        // Reads the selected node and closes the form, so each call leaves no explorer window
        // behind.
        TreeNode node = Ui.All(explorer).OfType<TreeView>().Single().SelectedNode;
        explorer.Close();
        return node.Text;
    }

    [Fact]
    public void ShowGridLinesAndShowColRowHeading_BelongToTheActiveSheet()
    {
        WorkbookControl control = Ui.NewControl();
        // Both flags start true and are read from the active worksheet, so a second sheet made
        // active still shows grid lines.
        Assert.True(control.ShowGridLines);
        Assert.True(control.ShowColRowHeading);
        control.ShowGridLines = false;
        control.ShowColRowHeading = false;
        Assert.False(Ui.Sheet(control).DisplayGridlines);
        Assert.False(Ui.Sheet(control).DisplayHeadings);
        control.NumSheets = 2;
        ((Workbook)control.m_Workbook).Active = ((Workbook)control.m_Workbook).Sheets[1];
        Assert.True(control.ShowGridLines);
        // ActiveSheet is zero-based: Sheets[1] is the second sheet.
        Assert.Equal(1, control.ActiveSheet);
    }

    [Fact]
    public void Properties_NumSheetsWorkbookNameModifiedAndCanUndo()
    {
        WorkbookControl control = Ui.NewControl();
        Assert.False(control.Modified);
        control.NumSheets = 3;
        Assert.Equal(3, control.NumSheets);
        // Adding sheets marks the workbook modified.
        Assert.True(control.Modified);
        control.NumSheets = 0;
        // Counts of 0 or below are ignored and the count stays 3, while setting it to 1 removes
        // the later sheets and leaves Sheet1.
        control.NumSheets = -2;
        Assert.Equal(3, control.NumSheets);
        control.NumSheets = 1;
        Assert.Equal(new[] { "Sheet1" }, ((Workbook)control.m_Workbook).Sheets.Select(s => s.Name));
        control.Modified = false;
        Assert.False(control.Modified);
        control.WorkbookName = "Prices";
        // An empty name is ignored and Prices stays.
        control.WorkbookName = "";
        Assert.Equal("Prices", control.WorkbookName);
        Assert.False(control.CanUndo);
        control.m_WorkbookView.EnterText(0, 0, "7", false);
        // CanUndo turns true once text is entered through the view.
        Assert.True(control.CanUndo);
    }

    /// <summary>
    /// Each row gives the formula, what C5 shows, then A1:A3 and B1:B3. A=1,3,2 against B=2,1,1
    /// gives 1, and A=3,1,2 against B=1,2,3 gives -1. CROSSFROMABOVE is TRUE on the first data and
    /// CROSSFROMBELOW on the second. Text, a row-shaped or empty second range give #N/A, while a
    /// shorter second range still compares. Equal values between rows (1,1,5 against 2,1,1) still
    /// give 1, and identical columns or single cells give 0.
    /// </summary>
    [Theory]
    [InlineData("=CROSSOVER(A1:A3,B1:B3)", "1", "1", "3", "2", "2", "1", "1")]
    [InlineData("=CROSSOVER(A1:A3,B1:B3)", "-1", "3", "1", "2", "1", "2", "3")]
    [InlineData("=CROSSFROMABOVE(A1:A3,B1:B3)", "TRUE", "1", "3", "2", "2", "1", "1")]
    [InlineData("=CROSSFROMBELOW(A1:A3,B1:B3)", "TRUE", "3", "1", "2", "1", "2", "3")]
    [InlineData("=CROSSFROMBELOW(A1:A3,B1:B3)", "FALSE", "1", "3", "2", "2", "1", "1")]
    [InlineData("=CROSSOVER(A1:A3,B1:C1)", "#N/A", "1", "2", "3", "1", "2", "3")]
    [InlineData("=CROSSOVER(A1:A3,D1:D3)", "#N/A", "1", "2", "3", "1", "2", "3")]
    [InlineData("=CROSSOVER(A1:A3,B1:B3)", "#N/A", "1", "x", "3", "2", "1", "1")]
    [InlineData("=CROSSOVER(A1:A3,B1:B2)", "1", "1", "3", "2", "2", "1", "1")]
    [InlineData("=CROSSOVER(A1:A3,B1:B3)", "1", "1", "1", "5", "2", "1", "1")]
    [InlineData("=CROSSOVER(A1:A3,B1:B3)", "0", "1", "2", "3", "1", "2", "3")]
    [InlineData("=CROSSOVER(A1,B1)", "0", "1", "2", "3", "2", "1", "1")]
    public void CrossFunctions_InAFormula(string formula, string shown, string a1, string a2, string a3, string b1, string b2, string b3)
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", a1, a2, a3);
        Ui.Put(control, "B1", b1, b2, b3);
        Ui.Put(control, "C5", formula);
        Assert.Equal(shown, Ui.Text(control, "C5"));
    }

    [Fact]
    public void Calculation_ManualWaitsAutomaticRecalculates()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "A1", "1", "3");
        Ui.Put(control, "B1", "2", "1");
        Ui.Put(control, "C1", "=CROSSOVER(A1:A2,B1:B2)");
        // The set is shared, so Manual holds for every control until reset. Here the edit to A2 is
        // not recalculated and C1 still shows 1. Back in Automatic, A=1,0 against B=2,1 never
        // crosses, giving 0.
        WorkbookControl.m_WorkbookSet.Calculation = Calculation.Manual;
        Ui.Put(control, "A2", "0");
        Assert.Equal("1", Ui.Text(control, "C1"));
        WorkbookControl.m_WorkbookSet.Calculation = Calculation.Automatic;
        Assert.Equal("0", Ui.Text(control, "C1"));
    }

    [Fact]
    public void ShapeSelectionChanged_HidesTheEditedCommentOnce()
    {
        WorkbookControl control = Ui.NewControl();
        // The control is hosted in a shown form so the view is created and laid out before the
        // comment is added and the view is clicked.
        using (Form form = new Form { Size = new System.Drawing.Size(600, 500) })
        {
            form.Controls.Add(control);
            form.Show();
            Ui.Select(control, "A1");
            Ui.When("Insert Comment", f => { Ui.All(f).OfType<TextBox>().Single().Text = "note"; Ui.Press(f, "OK"); });
            // The Insert Comment item is looked up by name on the menu strip that owns the Go To
            // item.
            control.m_GotoCmd.Owner.Items["insertCommentMenuItem"].PerformClick();
            IComment comment = Ui.Sheet(control).Get(0, 0).Comment;
            // Marks the comment as being edited. The click that changes the shape selection must
            // then hide the comment and clear the field.
            control.m_CurrentEditedComment = comment;
            control.m_WorkbookView.Refresh();
            Click(control.m_WorkbookView, 150, 40);
            Assert.False(comment.Visible);
            Assert.Null(control.m_CurrentEditedComment);
        }
    }

    static void Click(Control view, int x, int y)
    {
        // OnMouseDown is protected, so reflection raises the view's mouse-down handling directly
        // without moving the real cursor.
        typeof(Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
            .Invoke(view, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
    }

    [Fact]
    public void ExtractedCommands_GoToFindAndPasteSpecial()
    {
        WorkbookControl control = Ui.NewControl();
        Ui.Put(control, "C5", "a needle");
        Ui.When("Go To", f => { Ui.All(f).OfType<TextBox>().Single().Text = "B2:C3"; Ui.Press(f, "OK"); });
        control.m_GotoCmd.PerformClick();
        Assert.Equal("B2:C3", control.m_WorkbookView.RangeSelection.ToString());
        Ui.When("Find", f => { Ui.All(f).OfType<TextBox>().Single().Text = "NEED"; Ui.Press(f, "OK"); });
        // Find matches NEED against "a needle" regardless of case and selects C5.
        control.m_FindCmd.PerformClick();
        Assert.Equal("C5", control.m_WorkbookView.RangeSelection.ToString());
        Clipboard.SetText("1\t=A1\n2");
        // Paste Special splits the clipboard text on tabs and line breaks and fills from the
        // active cell C5, so =A1 lands in D5 and shows as text rather than a result.
        control.m_PasteSpecialCmd.PerformClick();
        Assert.Equal(new[] { "1", "=A1", "2" }, new[] { "C5", "D5", "C6" }.Select(a => Ui.Text(control, a)));
    }

    [Fact]
    public void DeleteFromSet_ClosesOnlyThisWorkbook()
    {
        WorkbookControl first = Ui.NewControl(), second = Ui.NewControl();
        WorkbookSet set = (WorkbookSet)WorkbookControl.m_WorkbookSet;
        // Both controls join the one static set. DeleteFromSet disposes the first control and
        // removes only its workbook from the set's books.
        first.DeleteFromSet();
        Assert.True(first.IsDisposed);
        Assert.DoesNotContain((Workbook)first.m_Workbook, set.Books);
        Assert.Contains((Workbook)second.m_Workbook, set.Books);
    }
}
