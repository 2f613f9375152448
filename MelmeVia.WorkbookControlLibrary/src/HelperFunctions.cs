/*
 * Implements three SpreadsheetGear worksheet functions, CROSSOVER, CROSSFROMABOVE and
 * CROSSFROMBELOW, which compare two ranges passed as arguments. Each function's Evaluate hands the
 * arguments to HelperFunctions.ParseCrossoverArguments, which checks the ranges and returns a
 * first value (X2, Y2) and a later value (X1, Y1) from each range. Evaluate then compares those
 * pairs and returns #N/A when parsing fails. The function classes are singletons with private
 * constructors, reached through SingleInstance.
 */
using System;

using SpreadsheetGear;
using SpreadsheetGear.Collections;
using SpreadsheetGear.CustomFunctions;
using System.Windows.Forms;

using ValueType = SpreadsheetGear.CustomFunctions.ValueType;


namespace MelmeVia.WorkbookControlLibrary
{
    class HelperFunctions
    {
        /// <summary>
        /// Returns false for anything other than exactly two non-empty arrays, for a tall range
        /// paired with a wide one, or for any non-numeric cell it reads. X2 and Y2 hold the first
        /// cells of the two arrays and are never changed after that. X1 and Y1 hold the cells
        /// reached by the stepping loop.
        /// </summary>
        public static bool ParseCrossoverArguments(IArguments arguments, out double X1, out double X2, out double Y1, out double Y2)
        {
            // The out parameters must be assigned before the early returns, so a failed parse
            // leaves all four at zero.
            X1 = X2 = Y1 = Y2 = 0.0;

            // Verify that we received parameters of 2 arrays
            if (arguments.Count != 2)
                return false;

            {
                int R, C;
                arguments.GetArrayDimensions(0, out R, out C);
                if (R == 0 || C == 0)
                    return false;
                arguments.GetArrayDimensions(1, out R, out C);
                if (R == 0 || C == 0)
                    return false;
            }

            // Direction codes; zero means square, or no single direction when used for
            // MatrixToIterate.
            const int Row = 1;
            const int Column = 2;

            //Determine if the arrays are matrices or linear ranges (Rows x 1) or (1 x Columns)
            int WhichMatrix0 = 0;
            {
                // A square array, including a single cell, gets 0; a tall array gets Row and a
                // wide array gets Column.
                int R, C;
                arguments.GetArrayDimensions(0, out R, out C);
                if (R == C)
                    WhichMatrix0 = 0;
                else if (R > C)
                    WhichMatrix0 = Row;
                else if (R < C)
                    WhichMatrix0 = Column;
            }


            int WhichMatrix1 = 0;
            {
                int R, C;
                arguments.GetArrayDimensions(1, out R, out C);
                if (R == C)
                    WhichMatrix1 = 0;
                else if (R > C)
                    WhichMatrix1 = Row;
                else if (R < C)
                    WhichMatrix1 = Column;
            }

            // A square array takes the direction of the other array, and two square arrays step
            // down rows. Only column 0 or row 0 is ever read, so a 3x3 array uses its first column
            // only.
            int MatrixToIterate = 0; //Row or Column or None
            if (WhichMatrix0 == 0 && WhichMatrix1 == 0)
            {
                MatrixToIterate = Row;
            }
            else if (WhichMatrix0 == 0 && WhichMatrix1 == Row)
            {
                MatrixToIterate = Row;
            }
            else if (WhichMatrix0 == 0 && WhichMatrix1 == Column)
            {
                MatrixToIterate = Column;
            }
            else if (WhichMatrix0 == Row && WhichMatrix1 == 0)
            {
                MatrixToIterate = Row;
            }
            else if (WhichMatrix0 == Row && WhichMatrix1 == Row)
            {
                MatrixToIterate = Row;
            }
            else if (WhichMatrix0 == Row && WhichMatrix1 == Column)
            {
                MatrixToIterate = 0;
            }
            else if (WhichMatrix0 == Column && WhichMatrix1 == 0)
            {
                MatrixToIterate = Column;
            }
            else if (WhichMatrix0 == Column && WhichMatrix1 == Row)
            {
                MatrixToIterate = 0;
            }
            else if (WhichMatrix0 == Column && WhichMatrix1 == Column)
            {
                MatrixToIterate = Column;
            }

            // Mixed tall and wide arrays, such as 3x1 with 1x3, land here.
            if (MatrixToIterate != Row && MatrixToIterate != Column)
                return false;


            int X2IndexR = 0;
            int X2IndexC = 0;

            int Y2IndexR = 0;
            int Y2IndexC = 0;
            IValue Value = arguments.GetArrayValue(0, X2IndexR, X2IndexC);
            if (Value != null && Value.IsNumber)
                X2 = Value.Number;
            else return false;

            Value = arguments.GetArrayValue(1, Y2IndexR, Y2IndexC);
            if (Value != null && Value.IsNumber)
                Y2 = Value.Number;
            else return false;


            // Each pass moves every array that is not yet at its last cell by one step. A shorter
            // array stays on its last cell. The loop repeats while any index moved, the later
            // values tie (X1 == Y1) and the first values differ. Example: {5,3} and {4,4} gives
            // X2=5 and Y2=4, and one step gives X1=3 and Y1=4, which differ, so the loop stops.
            // For two single cells nothing moves, so X1 and Y1 equal X2 and Y2.
            bool Done = false;
            do
            {
                // Stays true only when neither array could advance, which ends the loop after this
                // pass's read.
                Done = true;
                if (MatrixToIterate == Row)
                {
                    int R, C;
                    arguments.GetArrayDimensions(0, out R, out C);
                    if (X2IndexR + 1 != R)
                    {
                        X2IndexR++;
                        Done = false;
                    }

                    arguments.GetArrayDimensions(1, out R, out C);
                    if (Y2IndexR + 1 != R)
                    {
                        Y2IndexR++;
                        Done = false;
                    }
                }
                else if (MatrixToIterate == Column)
                {
                    int R, C;
                    arguments.GetArrayDimensions(0, out R, out C);
                    if (X2IndexC + 1 != C)
                    {
                        X2IndexC++;
                        Done = false;
                    }

                    arguments.GetArrayDimensions(1, out R, out C);
                    if (Y2IndexC + 1 != C)
                    {
                        Y2IndexC++;
                        Done = false;
                    }
                }

                Value = arguments.GetArrayValue(0, X2IndexR, X2IndexC);
                if (Value != null && Value.IsNumber)
                    X1 = Value.Number;
                else return false;

                Value = arguments.GetArrayValue(1, Y2IndexR, Y2IndexC);
                if (Value != null && Value.IsNumber)
                    Y1 = Value.Number;
                else return false;

            }
            while (!Done && X1 == Y1 && X2 != Y2);



            return true;
        }
    }

	public class CrossOverFunction : Function
	{
        private enum ResultValues
        {
            CROSS_FROM_TOP = 1,
            CROSS_FROM_BOTTOM = -1,
            NO_CROSS = 0,
        };


        public static readonly CrossOverFunction SingleInstance = new CrossOverFunction();

		/// <summary>
		/// Because ParseCrossoverArguments puts the later cells in X1 and Y1, the first test asks
		/// whether X's later value is above Y's while its first value was below Y's. With {5,3}
		/// against {4,4}, 3&lt;4 and 5&gt;4, so the result is -1. Any tie gives 0.
		/// </summary>
		public override void Evaluate(IArguments arguments, IValue result)
		{
            double X1, X2, Y1, Y2;

            if (!HelperFunctions.ParseCrossoverArguments(arguments, out X1, out X2, out Y1, out Y2))
            {
                // A failed parse becomes #N/A rather than a number.
                result.Error = ValueError.NA;
                return;
            }


            if (X1 > Y1 && X2 < Y2)
            {
                result.Number = (double)ResultValues.CROSS_FROM_TOP;
                return;
            }
            else if(X1 < Y1 && X2 > Y2)
            {
                result.Number = (double)ResultValues.CROSS_FROM_BOTTOM;
                return;
            }

            result.Number = (double)ResultValues.NO_CROSS;

		}

		/// <summary>
		/// Registers the worksheet name, marks the result as depending only on the arguments
		/// (Volatility.Invariant), and declares a numeric return type.
		/// </summary>
		private CrossOverFunction()
			: base(
			"CROSSOVER",
			Volatility.Invariant,
			SpreadsheetGear.CustomFunctions.ValueType.Number)
		{
		}
	}


	public class CrossFromAboveFunction : Function
	{
		public static readonly CrossFromAboveFunction SingleInstance = new CrossFromAboveFunction();

		/// <summary>
		/// Returns TRUE exactly when CROSSOVER would return 1.
		/// </summary>
		public override void Evaluate(IArguments arguments, IValue result)
		{
            double X1, X2, Y1, Y2;

           if (!HelperFunctions.ParseCrossoverArguments(arguments, out X1, out X2, out Y1, out Y2))
           {
               result.Error = ValueError.NA;
               return;
           }


            if (X1 > Y1 && X2 < Y2)
            {
                result.Logical = true;
                return;
            }

            result.Logical = false;

		}

		private CrossFromAboveFunction()
			: base(
			"CROSSFROMABOVE",
			Volatility.Invariant,
			SpreadsheetGear.CustomFunctions.ValueType.Logical)
		{
		}
	}


	/// <summary>
	/// Mirror of CrossFromAboveFunction: TRUE exactly when CROSSOVER would return -1.
	/// </summary>
	public class CrossFromBelowFunction : Function
	{
		public static readonly CrossFromBelowFunction SingleInstance = new CrossFromBelowFunction();

		public override void Evaluate(IArguments arguments, IValue result)
		{
            double X1, X2, Y1, Y2;

            if (!HelperFunctions.ParseCrossoverArguments(arguments, out X1, out X2, out Y1, out Y2))
            {
                result.Error = ValueError.NA;
                return;
            }


            if (X1 < Y1 && X2 > Y2)
            {
                result.Logical = true;
                return;
            }

            // Ties, single cells holding equal values, and the opposite crossing all give FALSE
            // here.
            result.Logical = false;

		}

		private CrossFromBelowFunction()
			: base(
			"CROSSFROMBELOW",
			Volatility.Invariant,
			SpreadsheetGear.CustomFunctions.ValueType.Logical)
		{
		}
	}


}
