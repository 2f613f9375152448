// Stand-in for the SpreadsheetGear component, written from this project's callers: the workbook
// model (sets, workbooks, sheets, ranges) kept in memory, with custom functions evaluated in formulas.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using SpreadsheetGear.Collections;
using SpreadsheetGear.CustomFunctions;

namespace SpreadsheetGear.Collections
{
    public interface IWorkbooks
    {
        IWorkbook Add();
    }

    public interface IWorksheets
    {
        int Count { get; }
        IWorksheet Add();
        IWorksheet this[int index] { get; }
    }
}

namespace SpreadsheetGear.Drawing
{
    /// <summary>A colour as alpha, red, green and blue; alpha 0 means no colour (no fill).</summary>
    public struct Color
    {
        public byte A { get; private set; }
        public byte R { get; private set; }
        public byte G { get; private set; }
        public byte B { get; private set; }

        public static explicit operator Color(System.Drawing.Color c)
        {
            return new Color { A = c.A, R = c.R, G = c.G, B = c.B };
        }

        internal System.Drawing.Color ToSystem()
        {
            return System.Drawing.Color.FromArgb(A, R, G, B);
        }
    }
}

namespace SpreadsheetGear
{
    public enum Calculation { Automatic, Manual }
    public enum SortOrder { Ascending, Descending }
    public enum SortOrientation { Rows, Columns }
    public enum SortDataOption { TextAsNumbers }
    public enum DeleteShiftDirection { Left, Up }
    public enum InsertShiftDirection { Right, Down }
    public enum ValueError { NA }

    public static class Factory
    {
        public static IWorkbookSet GetWorkbookSet(CultureInfo culture)
        {
            return new WorkbookSet(culture);
        }
    }

    public interface IWorkbookSet
    {
        IWorkbooks Workbooks { get; }
        bool BackgroundCalculation { get; set; }
        Calculation Calculation { get; set; }
        void Add(Function function);
        void GetLock();
        void ReleaseLock();
    }

    public interface ISheet
    {
        int Index { get; }
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        ISheet ActiveSheet { get; }
        bool IsModified { get; set; }
        string FullName { get; set; }
        void Close();
    }

    public interface IWorksheet : ISheet
    {
        string Name { get; }
        IRange Cells { get; }
        void Delete();
    }

    public interface IWorksheetWindowInfo
    {
        bool DisplayGridlines { get; set; }
        bool DisplayHeadings { get; set; }
    }

    public interface IComment
    {
        bool Visible { get; set; }
    }

    public interface IFont
    {
        Drawing.Color Color { get; set; }
    }

    public interface IInterior
    {
        Drawing.Color Color { get; set; }
    }

    public interface IRange
    {
        /// <summary>The cell at a 0-based offset from the range's top-left cell.</summary>
        IRange this[int row, int column] { get; }
        IRange Cells { get; }
        /// <summary>The 0-based row and column of the top-left cell.</summary>
        int Row { get; }
        int Column { get; }
        int RowCount { get; }
        int ColumnCount { get; }
        bool IsEntireRows { get; }
        bool IsEntireColumns { get; }
        IRange EntireRow { get; }
        IRange EntireColumn { get; }
        void Clear();
        void ClearContents();
        void ClearFormats();
        void ClearComments();
        void Sort(SortOrientation orientation, bool ignoreCase, params SortKey[] keys);
        void Delete();
        void Delete(DeleteShiftDirection shift);
        void Insert();
        void Insert(InsertShiftDirection shift);
        double ColumnWidth { get; set; }
        bool ColumnWidthDefined { get; }
        double RowHeight { get; set; }
        bool RowHeightDefined { get; }
        IFont Font { get; }
        IInterior Interior { get; }
    }

    public struct SortKey
    {
        internal readonly int Index;
        internal readonly SortOrder Order;
        internal readonly SortDataOption DataOption;

        public SortKey(int index, SortOrder order, SortDataOption dataOption)
        {
            Index = index;
            Order = order;
            DataOption = dataOption;
        }
    }

    class WorkbookSet : IWorkbookSet, IWorkbooks
    {
        internal readonly CultureInfo Culture;
        internal readonly List<Workbook> Books = new List<Workbook>();
        internal readonly Dictionary<string, Function> Functions = new Dictionary<string, Function>(StringComparer.OrdinalIgnoreCase);
        /// <summary>The workbook of the view that was last activated; the range explorer edits it.</summary>
        internal Workbook Active;
        /// <summary>Raised after any change, so the views repaint.</summary>
        internal event EventHandler Changed;
        Calculation calculation;
        int booksMade;

        internal WorkbookSet(CultureInfo culture)
        {
            Culture = culture;
        }

        public IWorkbooks Workbooks { get { return this; } }
        /// <summary>
        /// The flag is only stored; in this stub every recalculation runs on the calling thread
        /// inside OnChanged, whereas SpreadsheetGear calculates on a background thread when this is
        /// true.
        /// </summary>
        public bool BackgroundCalculation { get; set; }

        public Calculation Calculation
        {
            get { return calculation; }
            set
            {
                calculation = value;
                OnChanged(value == Calculation.Automatic);
            }
        }

        public void Add(Function function)
        {
            Functions[function.Name] = function;
        }

        public void GetLock()
        {
            Monitor.Enter(this);
        }

        public void ReleaseLock()
        {
            Monitor.Exit(this);
        }

        public IWorkbook Add()
        {
            Workbook book = new Workbook(this, "Book" + ++booksMade);
            Books.Add(book);
            Active = book;
            return book;
        }

        internal void OnChanged(bool calculate)
        {
            if (calculate)
                foreach (Workbook book in Books)
                    foreach (Worksheet sheet in book.Sheets)
                        sheet.Calculate();
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    class Workbook : IWorkbook, IWorksheets
    {
        internal readonly WorkbookSet Set;
        internal readonly List<Worksheet> Sheets = new List<Worksheet>();
        internal Worksheet Active;

        internal Workbook(WorkbookSet set, string name)
        {
            Set = set;
            FullName = name;
            Add();
            IsModified = false;
        }

        public IWorksheets Worksheets { get { return this; } }
        public ISheet ActiveSheet { get { return Active; } }
        public bool IsModified { get; set; }
        public string FullName { get; set; }
        public int Count { get { return Sheets.Count; } }
        public IWorksheet this[int index] { get { return Sheets[index]; } }

        public void Close()
        {
            Set.Books.Remove(this);
            if (Set.Active == this)
                Set.Active = Set.Books.LastOrDefault();
        }

        public IWorksheet Add()
        {
            int n = 1;
            while (Sheets.Any(s => s.Name == "Sheet" + n))
                n++;
            Worksheet sheet = new Worksheet(this, "Sheet" + n);
            Sheets.Add(sheet);
            if (Active == null)
                Active = sheet;
            Changed();
            return sheet;
        }

        internal void Changed()
        {
            IsModified = true;
            Set.OnChanged(Set.Calculation == Calculation.Automatic);
        }
    }

    class Cell
    {
        internal object Value;
        internal string Formula;
        internal string NumberFormat;
        internal Drawing.Color? FontColor;
        internal Drawing.Color? FillColor;
        internal Comment Comment;

        internal bool IsEmpty
        {
            get { return Value == null && Formula == null && NumberFormat == null && FontColor == null && FillColor == null && Comment == null; }
        }

        internal Cell Copy()
        {
            return (Cell)MemberwiseClone();
        }
    }

    class Comment : IComment
    {
        readonly Worksheet sheet;
        bool visible;
        internal readonly string Text;

        internal Comment(Worksheet sheet, string text)
        {
            this.sheet = sheet;
            Text = text;
            visible = true;
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; sheet.Book.Set.OnChanged(false); }
        }
    }

    class Worksheet : IWorksheet, IWorksheetWindowInfo
    {
        internal const int MaxRows = 1048576;
        internal const int MaxColumns = 16384;

        internal readonly Workbook Book;
        internal Dictionary<long, Cell> Store = new Dictionary<long, Cell>();
        internal Dictionary<int, double> Widths = new Dictionary<int, double>();
        internal Dictionary<int, double> Heights = new Dictionary<int, double>();
        internal double DefaultWidth = 8.43;
        internal double DefaultHeight = 15;
        /// <summary>The selection and its active cell, kept per sheet.</summary>
        internal Range Selection;
        internal int ActiveRow, ActiveColumn;
        bool gridlines = true, headings = true;

        internal Worksheet(Workbook book, string name)
        {
            Book = book;
            Name = name;
            Selection = new Range(this, 0, 0, 0, 0);
        }

        public string Name { get; private set; }
        public int Index { get { return Book.Sheets.IndexOf(this); } }
        public IRange Cells { get { return new Range(this, 0, 0, MaxRows - 1, MaxColumns - 1); } }

        public bool DisplayGridlines
        {
            get { return gridlines; }
            set { gridlines = value; Book.Set.OnChanged(false); }
        }

        public bool DisplayHeadings
        {
            get { return headings; }
            set { headings = value; Book.Set.OnChanged(false); }
        }

        public void Delete()
        {
            int index = Index;
            Book.Sheets.Remove(this);
            if (Book.Active == this)
                Book.Active = Book.Sheets.Count == 0 ? null : Book.Sheets[Math.Min(index, Book.Sheets.Count - 1)];
            Book.Changed();
        }

        internal static long Key(int row, int column)
        {
            return (long)row * MaxColumns + column;
        }

        internal Cell Get(int row, int column)
        {
            Cell cell;
            Store.TryGetValue(Key(row, column), out cell);
            return cell;
        }

        internal Cell GetOrAdd(int row, int column)
        {
            Cell cell = Get(row, column);
            if (cell == null)
                Store[Key(row, column)] = cell = new Cell();
            return cell;
        }

        internal void Put(long key, Cell cell)
        {
            if (cell == null || cell.IsEmpty)
                Store.Remove(key);
            else
                Store[key] = cell;
        }

        internal double Width(int column)
        {
            double w;
            return Widths.TryGetValue(column, out w) ? w : DefaultWidth;
        }

        internal double Height(int row)
        {
            double h;
            return Heights.TryGetValue(row, out h) ? h : DefaultHeight;
        }

        internal int LastRow { get { return Store.Count == 0 ? -1 : (int)(Store.Keys.Max() / MaxColumns); } }
        internal int LastColumn { get { return Store.Count == 0 ? -1 : Store.Keys.Max(k => (int)(k % MaxColumns)); } }

        /// <summary>
        /// Takes what is typed into a cell: "=" starts a formula, then a number, TRUE or FALSE, and
        /// any other text stays text. Empty text clears the value.
        /// </summary>
        internal void Enter(int row, int column, string text, bool asValue)
        {
            Cell cell = GetOrAdd(row, column);
            double number;
            cell.Formula = null;
            if (text.Length == 0)
                cell.Value = null;
            else if (text[0] == '=' && !asValue)
            {
                cell.Formula = text;
                cell.Value = Evaluate(text);
            }
            else if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, Book.Set.Culture, out number))
                cell.Value = number;
            else if (text.Equals("TRUE", StringComparison.OrdinalIgnoreCase) || text.Equals("FALSE", StringComparison.OrdinalIgnoreCase))
                cell.Value = text.Length == 4;
            else
                cell.Value = text;
            Put(Key(row, column), cell);
            Book.Changed();
        }

        internal void Calculate()
        {
            // Formulas are evaluated once each in row-major key order, with no dependency tracking
            // as in SpreadsheetGear's engine, so a formula that reads a formula cell later in that
            // order sees that cell's previous value.
            foreach (long key in Store.Keys.OrderBy(k => k).ToList())
            {
                Cell cell = Store[key];
                if (cell.Formula != null)
                    cell.Value = Evaluate(cell.Formula);
            }
        }

        /// <summary>
        /// A formula is one registered function called with cells or ranges, for example
        /// =CROSSOVER(A1:A5,B1:B5). Anything else gives the text #NAME?.
        /// </summary>
        object Evaluate(string formula)
        {
            // SpreadsheetGear parses full Excel formulas (operators, constants, built-in
            // functions) and gives an error value for an unknown name; this stub knows only
            // registered custom functions and stores "#NAME?" as a plain string.
            Match m = Regex.Match(formula, @"^=\s*([A-Za-z_][\w.]*)\s*\((.*)\)\s*$");
            Function function;
            if (!m.Success || !Book.Set.Functions.TryGetValue(m.Groups[1].Value, out function))
                return "#NAME?";
            List<Range> args = new List<Range>();
            if (m.Groups[2].Value.Trim().Length > 0)
            {
                foreach (string part in m.Groups[2].Value.Split(','))
                {
                    Range arg = Range.Parse(this, part);
                    if (arg == null)
                        return "#NAME?";
                    args.Add(arg);
                }
            }
            Value result = new Value(null);
            function.Evaluate(new Arguments(args), result);
            return result.Content;
        }

        internal string Display(Cell cell)
        {
            object value = cell == null ? null : cell.Value;
            if (value is double)
                return cell.NumberFormat == null ? ((double)value).ToString(Book.Set.Culture) : ((double)value).ToString(cell.NumberFormat, Book.Set.Culture);
            if (value is bool)
                return (bool)value ? "TRUE" : "FALSE";
            if (value is ValueError)
                return "#N/A";
            return value == null ? "" : value.ToString();
        }

        /// <summary>What the editor shows for a cell: its formula, or its value unformatted.</summary>
        internal string Entry(int row, int column)
        {
            Cell cell = Get(row, column);
            if (cell != null && cell.Formula != null)
                return cell.Formula;
            if (cell != null && cell.Value is double)
                return ((double)cell.Value).ToString(Book.Set.Culture);
            return Display(cell);
        }
    }

    class Range : IRange, IFont, IInterior
    {
        internal readonly Worksheet Sheet;
        internal readonly int Row1, Column1, Row2, Column2;

        internal Range(Worksheet sheet, int row1, int column1, int row2, int column2)
        {
            Sheet = sheet;
            Row1 = Math.Min(row1, row2);
            Row2 = Math.Max(row1, row2);
            Column1 = Math.Min(column1, column2);
            Column2 = Math.Max(column1, column2);
        }

        /// <summary>Reads an A1-style cell or range such as B2 or $A$1:C5; null when it is not one.</summary>
        internal static Range Parse(Worksheet sheet, string text)
        {
            Match m = Regex.Match(text.Trim().ToUpperInvariant(), @"^\$?([A-Z]{1,3})\$?(\d{1,7})(?::\$?([A-Z]{1,3})\$?(\d{1,7}))?$");
            if (!m.Success)
                return null;
            int c1 = ColumnNumber(m.Groups[1].Value), r1 = int.Parse(m.Groups[2].Value) - 1;
            int c2 = m.Groups[3].Success ? ColumnNumber(m.Groups[3].Value) : c1;
            int r2 = m.Groups[4].Success ? int.Parse(m.Groups[4].Value) - 1 : r1;
            if (Math.Min(r1, r2) < 0 || Math.Max(r1, r2) >= Worksheet.MaxRows || Math.Max(c1, c2) >= Worksheet.MaxColumns)
                return null;
            return new Range(sheet, r1, c1, r2, c2);
        }

        static int ColumnNumber(string letters)
        {
            int n = 0;
            foreach (char ch in letters)
                n = n * 26 + ch - 'A' + 1;
            return n - 1;
        }

        internal static string ColumnName(int column)
        {
            string name = "";
            for (column++; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }

        public override string ToString()
        {
            string first = ColumnName(Column1) + (Row1 + 1);
            return Row1 == Row2 && Column1 == Column2 ? first : first + ":" + ColumnName(Column2) + (Row2 + 1);
        }

        internal bool Contains(int row, int column)
        {
            return row >= Row1 && row <= Row2 && column >= Column1 && column <= Column2;
        }

        public IRange this[int row, int column]
        {
            get
            {
                int r = Row1 + row, c = Column1 + column;
                if (r < 0 || c < 0 || r >= Worksheet.MaxRows || c >= Worksheet.MaxColumns)
                    throw new ArgumentOutOfRangeException();
                return new Range(Sheet, r, c, r, c);
            }
        }

        public IRange Cells { get { return this; } }
        public int Row { get { return Row1; } }
        public int Column { get { return Column1; } }
        public int RowCount { get { return Row2 - Row1 + 1; } }
        public int ColumnCount { get { return Column2 - Column1 + 1; } }
        public bool IsEntireRows { get { return Column1 == 0 && Column2 == Worksheet.MaxColumns - 1; } }
        public bool IsEntireColumns { get { return Row1 == 0 && Row2 == Worksheet.MaxRows - 1; } }
        public IRange EntireRow { get { return new Range(Sheet, Row1, 0, Row2, Worksheet.MaxColumns - 1); } }
        public IRange EntireColumn { get { return new Range(Sheet, 0, Column1, Worksheet.MaxRows - 1, Column2); } }

        /// <summary>
        /// Runs over the stored cells of the range, or with add over every cell of the range up to
        /// the sheet's last used row and column, so that a whole row or column stays sparse.
        /// </summary>
        void Change(bool add, Action<Cell> action)
        {
            List<long> keys;
            if (add)
            {
                int lastRow = Math.Min(Row2, Math.Max(Sheet.LastRow, Row1)), lastColumn = Math.Min(Column2, Math.Max(Sheet.LastColumn, Column1));
                keys = new List<long>();
                for (int r = Row1; r <= lastRow; r++)
                    for (int c = Column1; c <= lastColumn; c++)
                        keys.Add(Worksheet.Key(r, c));
            }
            else
                keys = Sheet.Store.Keys.Where(k => Contains((int)(k / Worksheet.MaxColumns), (int)(k % Worksheet.MaxColumns))).ToList();
            foreach (long key in keys)
            {
                Cell cell;
                if (!Sheet.Store.TryGetValue(key, out cell))
                    cell = new Cell();
                action(cell);
                Sheet.Put(key, cell);
            }
            Sheet.Book.Changed();
        }

        public void Clear()
        {
            ClearContents();
            ClearFormats();
        }

        public void ClearContents()
        {
            Change(false, cell => { cell.Value = null; cell.Formula = null; });
        }

        public void ClearFormats()
        {
            Change(false, cell => { cell.NumberFormat = null; cell.FontColor = null; cell.FillColor = null; });
        }

        public void ClearComments()
        {
            Change(false, cell => cell.Comment = null);
        }

        internal string NumberFormat
        {
            // Only the top-left cell is read and an unformatted cell gives null; SpreadsheetGear
            // reports "General" there and gives null only when the cells of the range differ,
            // which is why the range explorer falls back to "General".
            get { Cell cell = Sheet.Get(Row1, Column1); return cell == null ? null : cell.NumberFormat; }
            set { Change(true, cell => cell.NumberFormat = string.IsNullOrEmpty(value) || value == "General" ? null : value); }
        }

        internal void AddComment(string text)
        {
            Change(true, cell => cell.Comment = new Comment(Sheet, text));
        }

        public IFont Font { get { return this; } }
        public IInterior Interior { get { return this; } }

        Drawing.Color IFont.Color
        {
            get { Cell cell = Sheet.Get(Row1, Column1); return cell == null || cell.FontColor == null ? (Drawing.Color)System.Drawing.Color.Black : cell.FontColor.Value; }
            set { Change(true, cell => cell.FontColor = value); }
        }

        Drawing.Color IInterior.Color
        {
            get { Cell cell = Sheet.Get(Row1, Column1); return cell == null || cell.FillColor == null ? default(Drawing.Color) : cell.FillColor.Value; }
            set { Change(true, cell => cell.FillColor = value); }
        }

        /// <summary>
        /// Rows: the rows of the range are reordered and a key is a column offset; Columns: the
        /// columns are reordered and a key is a row offset. Stable, blanks last in either order.
        /// </summary>
        public void Sort(SortOrientation orientation, bool ignoreCase, params SortKey[] keys)
        {
            bool rows = orientation == SortOrientation.Rows;
            int lines = (rows ? Math.Min(Row2, Sheet.LastRow) - Row1 : Math.Min(Column2, Sheet.LastColumn) - Column1) + 1;
            int width = (rows ? Math.Min(Column2, Sheet.LastColumn) - Column1 : Math.Min(Row2, Sheet.LastRow) - Row1) + 1;
            if (keys.Length == 0 || lines < 2 || width < 1)
                return;
            Func<int, int, long> key = (line, at) => rows ? Worksheet.Key(Row1 + line, Column1 + at) : Worksheet.Key(Row1 + at, Column1 + line);
            List<Cell[]> taken = new List<Cell[]>();
            for (int i = 0; i < lines; i++)
            {
                Cell[] line = new Cell[width];
                for (int j = 0; j < width; j++)
                {
                    Sheet.Store.TryGetValue(key(i, j), out line[j]);
                    Sheet.Store.Remove(key(i, j));
                }
                taken.Add(line);
            }
            Comparison<Cell[]> compare = (a, b) =>
            {
                foreach (SortKey k in keys)
                {
                    object x = k.Index < width && a[k.Index] != null ? a[k.Index].Value : null;
                    object y = k.Index < width && b[k.Index] != null ? b[k.Index].Value : null;
                    int result = x == null ? (y == null ? 0 : 1) : y == null ? -1 : CompareValues(x, y, k, ignoreCase);
                    if (result != 0)
                        return x == null || y == null || k.Order == SortOrder.Ascending ? result : -result;
                }
                return 0;
            };
            List<Cell[]> sorted = taken.OrderBy(line => line, Comparer<Cell[]>.Create(compare)).ToList();
            for (int i = 0; i < lines; i++)
                for (int j = 0; j < width; j++)
                    Sheet.Put(key(i, j), sorted[i][j]);
            Sheet.Book.Changed();
        }

        int CompareValues(object x, object y, SortKey key, bool ignoreCase)
        {
            double number;
            if (key.DataOption == SortDataOption.TextAsNumbers)
            {
                if (x is string && double.TryParse((string)x, NumberStyles.Float, Sheet.Book.Set.Culture, out number))
                    x = number;
                if (y is string && double.TryParse((string)y, NumberStyles.Float, Sheet.Book.Set.Culture, out number))
                    y = number;
            }
            int rankX = Rank(x), rankY = Rank(y);
            if (rankX != rankY)
                return rankX.CompareTo(rankY);
            if (x is string)
                return string.Compare((string)x, (string)y, ignoreCase, Sheet.Book.Set.Culture);
            return ((IComparable)x).CompareTo(y);
        }

        static int Rank(object value)
        {
            return value is double ? 0 : value is string ? 1 : value is bool ? 2 : 3;
        }

        public void Delete()
        {
            Delete(IsEntireColumns && !IsEntireRows ? DeleteShiftDirection.Left : DeleteShiftDirection.Up);
        }

        public void Delete(DeleteShiftDirection shift)
        {
            Shift(shift == DeleteShiftDirection.Up, -1);
        }

        public void Insert()
        {
            Insert(IsEntireColumns && !IsEntireRows ? InsertShiftDirection.Right : InsertShiftDirection.Down);
        }

        public void Insert(InsertShiftDirection shift)
        {
            Shift(shift == InsertShiftDirection.Down, 1);
        }

        /// <summary>
        /// Deletes (sign -1) or inserts (sign 1) the range's cells; the cells below (vertical) or to
        /// the right move up/left or down/right by its height or width. Whole rows or columns take
        /// their heights or widths with them.
        /// </summary>
        void Shift(bool vertical, int sign)
        {
            int start = vertical ? Row1 : Column1, end = vertical ? Row2 : Column2, limit = vertical ? Worksheet.MaxRows : Worksheet.MaxColumns;
            Func<int, int> moved = at => at < start ? at : sign < 0 ? (at <= end ? -1 : at - (end - start + 1)) : (at + end - start + 1 < limit ? at + end - start + 1 : -1);
            Dictionary<long, Cell> store = new Dictionary<long, Cell>();
            foreach (KeyValuePair<long, Cell> pair in Sheet.Store)
            {
                int r = (int)(pair.Key / Worksheet.MaxColumns), c = (int)(pair.Key % Worksheet.MaxColumns);
                bool across = vertical ? c >= Column1 && c <= Column2 : r >= Row1 && r <= Row2;
                int to = !across ? 0 : moved(vertical ? r : c);
                if (to >= 0)
                    store[!across ? pair.Key : vertical ? Worksheet.Key(to, c) : Worksheet.Key(r, to)] = pair.Value;
            }
            Sheet.Store = store;
            if (vertical ? IsEntireRows : IsEntireColumns)
            {
                Dictionary<int, double> sizes = new Dictionary<int, double>();
                foreach (KeyValuePair<int, double> pair in vertical ? Sheet.Heights : Sheet.Widths)
                    if (moved(pair.Key) >= 0)
                        sizes[moved(pair.Key)] = pair.Value;
                if (vertical)
                    Sheet.Heights = sizes;
                else
                    Sheet.Widths = sizes;
            }
            Sheet.Book.Changed();
        }

        public double ColumnWidth
        {
            get { return Sheet.Width(Column1); }
            set
            {
                if (IsEntireRows)
                {
                    Sheet.Widths.Clear();
                    Sheet.DefaultWidth = value;
                }
                else
                    for (int c = Column1; c <= Column2; c++)
                        Sheet.Widths[c] = value;
                Sheet.Book.Changed();
            }
        }

        public bool ColumnWidthDefined
        {
            get { return IsEntireRows ? Sheet.Widths.Count == 0 : Enumerable.Range(Column1, ColumnCount).All(c => Sheet.Width(c) == ColumnWidth); }
        }

        public double RowHeight
        {
            get { return Sheet.Height(Row1); }
            set
            {
                if (IsEntireColumns)
                {
                    Sheet.Heights.Clear();
                    Sheet.DefaultHeight = value;
                }
                else
                    for (int r = Row1; r <= Row2; r++)
                        Sheet.Heights[r] = value;
                Sheet.Book.Changed();
            }
        }

        public bool RowHeightDefined
        {
            get { return IsEntireColumns ? Sheet.Heights.Count == 0 : Enumerable.Range(Row1, RowCount).All(r => Sheet.Height(r) == RowHeight); }
        }
    }
}
