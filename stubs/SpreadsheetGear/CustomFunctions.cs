// Stand-in for the SpreadsheetGear component, written from this project's callers: custom
// worksheet functions, their arguments and their values.
using System.Collections.Generic;

namespace SpreadsheetGear.CustomFunctions
{
    public enum Volatility { Invariant }
    public enum ValueType { Number, Logical }

    public abstract class Function
    {
        protected Function(string name, Volatility volatility, ValueType valueType)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public abstract void Evaluate(IArguments arguments, IValue result);
    }

    public interface IArguments
    {
        int Count { get; }
        void GetArrayDimensions(int argumentIndex, out int rows, out int columns);
        IValue GetArrayValue(int argumentIndex, int row, int column);
    }

    public interface IValue
    {
        bool IsNumber { get; }
        double Number { get; set; }
        bool Logical { get; set; }
        ValueError Error { get; set; }
    }

    /// <summary>A cell's value: a double, a string, a bool, a ValueError or null for empty.</summary>
    class Value : IValue
    {
        internal object Content;

        internal Value(object content)
        {
            Content = content;
        }

        public bool IsNumber { get { return Content is double; } }
        public double Number { get { return IsNumber ? (double)Content : 0; } set { Content = value; } }
        public bool Logical { get { return Content is bool && (bool)Content; } set { Content = value; } }
        public ValueError Error { get { return Content is ValueError ? (ValueError)Content : default(ValueError); } set { Content = value; } }
    }

    /// <summary>The ranges a formula names, read cell by cell at offsets from their top-left cell.</summary>
    class Arguments : IArguments
    {
        readonly List<Range> ranges;

        internal Arguments(List<Range> ranges)
        {
            this.ranges = ranges;
        }

        public int Count { get { return ranges.Count; } }

        public void GetArrayDimensions(int argumentIndex, out int rows, out int columns)
        {
            rows = ranges[argumentIndex].RowCount;
            columns = ranges[argumentIndex].ColumnCount;
        }

        public IValue GetArrayValue(int argumentIndex, int row, int column)
        {
            Range range = ranges[argumentIndex];
            Cell cell = range.Sheet.Get(range.Row1 + row, range.Column1 + column);
            return new Value(cell == null ? null : cell.Value);
        }
    }
}
