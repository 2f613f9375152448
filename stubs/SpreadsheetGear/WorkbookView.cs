// Stand-in for the SpreadsheetGear component, written from this project's callers: a plain
// WinForms grid that draws the active sheet of a workbook and lets a person select and type.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SpreadsheetGear.Windows.Forms
{
    public class ShapeSelectionChangedEventArgs : EventArgs
    {
    }

    public class CommandManager
    {
        /// <summary>
        /// Only entries typed or pasted through EnterText go on this stack. Clearing, sorting,
        /// formatting and the other commands cannot be undone in this stub, whereas
        /// SpreadsheetGear's command manager records its commands for undo.
        /// </summary>
        internal readonly Stack<KeyValuePair<Worksheet, KeyValuePair<long, Cell>>> Undo = new Stack<KeyValuePair<Worksheet, KeyValuePair<long, Cell>>>();

        public bool CanUndo { get { return Undo.Count > 0; } }
    }

    public class WorkbookView : Control
    {
        const int HeadingWidth = 40, HeadingHeight = 20;
        WorkbookSet set;
        Workbook book;
        readonly TextBox editor = new TextBox();
        readonly CommandManager commands = new CommandManager();
        readonly List<KeyValuePair<Rectangle, Comment>> shapes = new List<KeyValuePair<Rectangle, Comment>>();
        Comment selectedShape;
        bool editing, dragging;
        int topRow, leftColumn;

        /// <summary>Raised when the selection or the sheet changes, so the formula bar follows.</summary>
        internal event EventHandler SelectionChanged;
        public event EventHandler<ShapeSelectionChangedEventArgs> ShapeSelectionChanged;

        public WorkbookView()
        {
            DoubleBuffered = true;
            BackColor = Color.White;
            editor.Visible = false;
            editor.BorderStyle = BorderStyle.FixedSingle;
            editor.KeyDown += EditorKeyDown;
            Controls.Add(editor);
            ContextMenuStrip = new ContextMenuStrip();
            AddMenuItem("pasteSpecialMenuItem", "Paste Special...", PasteValues);
            AddMenuItem("gotoMenuItem", "Go To...", GoTo);
            AddMenuItem("findReplaceMenuItem", "Find...", FindNext);
            AddMenuItem("insertCommentMenuItem", "Insert Comment...", InsertComment);
        }

        void AddMenuItem(string name, string text, Action action)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Name = name;
            item.Click += delegate { if (book != null) action(); };
            ContextMenuStrip.Items.Add(item);
        }

        public string WorkbookSetState { get; set; }
        public bool BackgroundCalculation { get; set; }
        public bool IsEditing { get { return editing; } }
        public CommandManager ActiveCommandManager { get { return commands; } }
        public IWorksheet ActiveWorksheet { get { return Sheet; } }
        public IWorksheetWindowInfo ActiveWorksheetWindowInfo { get { return Sheet; } }
        public IRange RangeSelection { get { return Sheet.Selection; } }
        internal Worksheet Sheet { get { return book.Active; } }

        public IWorkbookSet ActiveWorkbookSet
        {
            get { return set; }
            set
            {
                if (set != null)
                    set.Changed -= ModelChanged;
                set = (WorkbookSet)value;
                if (set != null)
                    set.Changed += ModelChanged;
            }
        }

        public IWorkbook ActiveWorkbook
        {
            get { return book; }
            set
            {
                book = (Workbook)value;
                ActiveWorkbookSet = book.Set;
                book.Set.Active = book;
                ModelChanged(this, EventArgs.Empty);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                ActiveWorkbookSet = null;
            base.Dispose(disposing);
        }

        void ModelChanged(object sender, EventArgs e)
        {
            Invalidate();
            if (SelectionChanged != null)
                SelectionChanged(this, EventArgs.Empty);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (book != null)
                book.Set.Active = book;
        }

        int HeadingX { get { return Sheet.DisplayHeadings ? HeadingWidth : 0; } }
        int HeadingY { get { return Sheet.DisplayHeadings ? HeadingHeight : 0; } }
        int ColumnPixels(int column) { return (int)(Sheet.Width(column) * 7 + 5); }
        int RowPixels(int row) { return (int)(Sheet.Height(row) * 4 / 3); }

        /// <summary>Finds the row and column under a point; -1 where the point is on a heading.</summary>
        void HitTest(Point p, out int row, out int column)
        {
            row = column = -1;
            if (p.Y >= HeadingY)
                for (int r = topRow, y = HeadingY; r < Worksheet.MaxRows; y += RowPixels(r), r++)
                    if (p.Y < y + RowPixels(r)) { row = r; break; }
            if (p.X >= HeadingX)
                for (int c = leftColumn, x = HeadingX; c < Worksheet.MaxColumns; x += ColumnPixels(c), c++)
                    if (p.X < x + ColumnPixels(c)) { column = c; break; }
        }

        Rectangle CellBounds(int row, int column)
        {
            int x = HeadingX, y = HeadingY;
            for (int c = leftColumn; c < column; c++)
                x += ColumnPixels(c);
            for (int r = topRow; r < row; r++)
                y += RowPixels(r);
            return new Rectangle(x, y, ColumnPixels(column), RowPixels(row));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            shapes.Clear();
            if (book == null || Sheet == null)
                return;
            Graphics g = e.Graphics;
            Worksheet sheet = Sheet;
            StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            StringFormat left = new StringFormat { LineAlignment = StringAlignment.Center };
            for (int r = topRow, y = HeadingY; r < Worksheet.MaxRows && y < Height; y += RowPixels(r), r++)
            {
                for (int c = leftColumn, x = HeadingX; c < Worksheet.MaxColumns && x < Width; x += ColumnPixels(c), c++)
                {
                    Rectangle bounds = new Rectangle(x, y, ColumnPixels(c), RowPixels(r));
                    Cell cell = sheet.Get(r, c);
                    if (cell != null && cell.FillColor != null && cell.FillColor.Value.A > 0)
                        using (Brush fill = new SolidBrush(cell.FillColor.Value.ToSystem()))
                            g.FillRectangle(fill, bounds);
                    if (sheet.Selection.Contains(r, c))
                        using (Brush mark = new SolidBrush(Color.FromArgb(60, Color.SteelBlue)))
                            g.FillRectangle(mark, bounds);
                    if (sheet.DisplayGridlines)
                        g.DrawRectangle(Pens.LightGray, bounds);
                    if (cell != null)
                        using (Brush text = new SolidBrush(cell.FontColor == null ? Color.Black : cell.FontColor.Value.ToSystem()))
                            g.DrawString(sheet.Display(cell), Font, text, bounds, cell.Value is double ? right : left);
                    if (r == sheet.ActiveRow && c == sheet.ActiveColumn)
                        g.DrawRectangle(new Pen(Color.Black, 2), bounds);
                    if (cell != null && cell.Comment != null && cell.Comment.Visible)
                        shapes.Add(new KeyValuePair<Rectangle, Comment>(new Rectangle(bounds.Right + 4, bounds.Top, 120, 40), cell.Comment));
                    if (r == topRow && sheet.DisplayHeadings)
                        DrawHeading(g, new Rectangle(x, 0, bounds.Width, HeadingHeight), Range.ColumnName(c));
                }
                if (sheet.DisplayHeadings)
                    DrawHeading(g, new Rectangle(0, y, HeadingWidth, RowPixels(r)), (r + 1).ToString());
            }
            foreach (KeyValuePair<Rectangle, Comment> shape in shapes)
            {
                g.FillRectangle(Brushes.LightYellow, shape.Key);
                g.DrawRectangle(shape.Value == selectedShape ? Pens.Blue : Pens.Gray, shape.Key);
                g.DrawString(shape.Value.Text, Font, Brushes.Black, shape.Key);
            }
        }

        void DrawHeading(Graphics g, Rectangle bounds, string text)
        {
            g.FillRectangle(SystemBrushes.Control, bounds);
            g.DrawRectangle(Pens.Gray, bounds);
            g.DrawString(text, Font, Brushes.Black, bounds, new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (book == null)
                return;
            Commit();
            Comment shape = shapes.Where(s => s.Key.Contains(e.Location)).Select(s => s.Value).FirstOrDefault();
            if (shape != selectedShape)
            {
                selectedShape = shape;
                Invalidate();
                if (ShapeSelectionChanged != null)
                    ShapeSelectionChanged(this, new ShapeSelectionChangedEventArgs());
            }
            if (shape != null || e.Button != MouseButtons.Left)
                return;
            int row, column;
            HitTest(e.Location, out row, out column);
            bool extend = (ModifierKeys & Keys.Shift) != 0;
            if (row < 0 && column >= 0)
                Select(extend ? Sheet.ActiveRow : 0, column, Worksheet.MaxRows - 1, column, !extend);
            else if (column < 0 && row >= 0)
                Select(row, extend ? Sheet.ActiveColumn : 0, row, Worksheet.MaxColumns - 1, !extend);
            else if (row >= 0)
            {
                Select(extend ? Sheet.ActiveRow : row, extend ? Sheet.ActiveColumn : column, row, column, !extend);
                dragging = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int row, column;
            HitTest(e.Location, out row, out column);
            if (dragging && row >= 0 && column >= 0)
                Select(Sheet.ActiveRow, Sheet.ActiveColumn, row, column, false);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            topRow = Math.Max(0, Math.Min(Worksheet.MaxRows - 1, topRow - e.Delta / 40));
            Invalidate();
        }

        /// <summary>Selects from the first corner to the second; with moveActive the first becomes the active cell.</summary>
        void Select(int row1, int column1, int row2, int column2, bool moveActive)
        {
            Sheet.Selection = new Range(Sheet, row1, column1, row2, column2);
            if (moveActive)
            {
                Sheet.ActiveRow = row1;
                Sheet.ActiveColumn = column1;
            }
            ModelChanged(this, EventArgs.Empty);
        }

        void MoveTo(int row, int column)
        {
            row = Math.Max(0, Math.Min(Worksheet.MaxRows - 1, row));
            column = Math.Max(0, Math.Min(Worksheet.MaxColumns - 1, column));
            Select(row, column, row, column, true);
            if (row < topRow || CellBounds(row, column).Bottom > Height)
                topRow = row;
            if (column < leftColumn || CellBounds(row, column).Right > Width)
                leftColumn = column;
            Invalidate();
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (book == null)
                return;
            Worksheet sheet = Sheet;
            int row = sheet.ActiveRow, column = sheet.ActiveColumn;
            switch (e.KeyCode)
            {
                case Keys.F2: BeginEdit(sheet.Entry(row, column)); break;
                case Keys.F9: set.OnChanged(true); break;
                case Keys.Delete: sheet.Selection.ClearContents(); break;
                case Keys.Z: if (e.Control) Undo(); break;
                case Keys.PageDown:
                case Keys.PageUp:
                    if (e.Control)
                    {
                        book.Active = book.Sheets[(sheet.Index + (e.KeyCode == Keys.PageDown ? 1 : book.Sheets.Count - 1)) % book.Sheets.Count];
                        topRow = leftColumn = 0;
                        ModelChanged(this, EventArgs.Empty);
                    }
                    break;
                case Keys.Up: MoveTo(row - 1, column); break;
                case Keys.Down: case Keys.Enter: MoveTo(row + 1, column); break;
                case Keys.Left: MoveTo(row, column - 1); break;
                case Keys.Right: case Keys.Tab: MoveTo(row, column + 1); break;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (book != null && !char.IsControl(e.KeyChar))
                BeginEdit(e.KeyChar.ToString());
        }

        void BeginEdit(string text)
        {
            editing = true;
            editor.Bounds = CellBounds(Sheet.ActiveRow, Sheet.ActiveColumn);
            editor.Text = text;
            editor.Visible = true;
            editor.Focus();
            editor.SelectionStart = text.Length;
        }

        void EditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                editing = false;
                editor.Visible = false;
                Focus();
            }
            else if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                Commit();
                Focus();
                OnKeyDown(e);
                e.SuppressKeyPress = true;
            }
        }

        void Commit()
        {
            if (!editing)
                return;
            editing = false;
            editor.Visible = false;
            EnterText(Sheet.ActiveRow, Sheet.ActiveColumn, editor.Text, false);
        }

        /// <summary>Enters text into a cell as typed, keeping what it held for undo.</summary>
        internal void EnterText(int row, int column, string text, bool asValue)
        {
            Cell old = Sheet.Get(row, column);
            commands.Undo.Push(new KeyValuePair<Worksheet, KeyValuePair<long, Cell>>(Sheet, new KeyValuePair<long, Cell>(Worksheet.Key(row, column), old == null ? null : old.Copy())));
            Sheet.Enter(row, column, text, asValue);
        }

        void Undo()
        {
            if (!commands.CanUndo)
                return;
            KeyValuePair<Worksheet, KeyValuePair<long, Cell>> entry = commands.Undo.Pop();
            entry.Key.Put(entry.Value.Key, entry.Value.Value);
            entry.Key.Book.Changed();
        }

        /// <summary>Pastes the clipboard's text as values, tab-separated columns and one row a line.</summary>
        void PasteValues()
        {
            string[] lines = Clipboard.GetText().Replace("\r", "").TrimEnd('\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                string[] values = lines[i].Split('\t');
                for (int j = 0; j < values.Length; j++)
                    EnterText(Sheet.ActiveRow + i, Sheet.ActiveColumn + j, values[j], true);
            }
        }

        void GoTo()
        {
            string address = PromptForm.Ask(this, "Go To", "Reference:");
            Range target = address == null ? null : Range.Parse(Sheet, address);
            if (target == null)
                return;
            MoveTo(target.Row1, target.Column1);
            Select(target.Row1, target.Column1, target.Row2, target.Column2, true);
        }

        /// <summary>Selects the next cell, in rows after the active cell and then from the top, whose text holds what is asked.</summary>
        void FindNext()
        {
            string text = PromptForm.Ask(this, "Find", "Find what:");
            if (string.IsNullOrEmpty(text))
                return;
            Worksheet sheet = Sheet;
            long active = Worksheet.Key(sheet.ActiveRow, sheet.ActiveColumn);
            long[] found = sheet.Store.Where(p => sheet.Display(p.Value).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                .Select(p => p.Key).OrderBy(k => k <= active).ThenBy(k => k).Take(1).ToArray();
            if (found.Length > 0)
                MoveTo((int)(found[0] / Worksheet.MaxColumns), (int)(found[0] % Worksheet.MaxColumns));
        }

        void InsertComment()
        {
            string text = PromptForm.Ask(this, "Insert Comment", "Comment:");
            if (!string.IsNullOrEmpty(text))
                new Range(Sheet, Sheet.ActiveRow, Sheet.ActiveColumn, Sheet.ActiveRow, Sheet.ActiveColumn).AddComment(text);
        }
    }

    /// <summary>Shows and edits the active cell of the WorkbookView beside it in the same parent.</summary>
    public class FormulaBar : Control
    {
        readonly Label address = new Label();
        readonly TextBox entry = new TextBox();
        WorkbookView view;

        public FormulaBar()
        {
            address.Dock = DockStyle.Left;
            address.Width = 70;
            address.TextAlign = ContentAlignment.MiddleLeft;
            entry.Dock = DockStyle.Fill;
            entry.KeyDown += EntryKeyDown;
            Controls.Add(entry);
            Controls.Add(address);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Parent == null)
                return;
            Parent.ControlAdded += (sender, added) => Attach(added.Control as WorkbookView);
            Attach(Parent.Controls.OfType<WorkbookView>().FirstOrDefault());
        }

        void Attach(WorkbookView beside)
        {
            if (beside == null || view != null)
                return;
            view = beside;
            view.SelectionChanged += delegate { ShowActiveCell(); };
        }

        void ShowActiveCell()
        {
            Worksheet sheet = view.Sheet;
            if (sheet == null)
                return;
            address.Text = sheet.Selection.ToString();
            entry.Text = sheet.Entry(sheet.ActiveRow, sheet.ActiveColumn);
        }

        void EntryKeyDown(object sender, KeyEventArgs e)
        {
            if (view == null || view.ActiveWorkbook == null)
                return;
            if (e.KeyCode == Keys.Enter)
            {
                view.EnterText(view.Sheet.ActiveRow, view.Sheet.ActiveColumn, entry.Text, false);
                view.Focus();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
                ShowActiveCell();
        }
    }
}
