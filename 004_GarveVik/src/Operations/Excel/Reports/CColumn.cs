/*
 * Describes one report column: a heading name, a source field name, a decimal count, and optional
 * formula, sum-formula and Func settings. Each constructor overload sets only the options it
 * takes. The rest keep their starting values: _Formula and _SumFormula stay at their enum's zero
 * value, the two argument strings stay empty, and _Function stays null. Values are set only in
 * constructors and exposed through read-only properties, so a column cannot change after it is
 * made.
 */
using System;
using Microsoft.Office.Interop.Excel2000;

namespace GarveVik.Operations.Excel.Reports
{

    internal class CColumn
    {

        /// <summary>
        /// The empty starting values apply only to fields a constructor does not set. Name, Field
        /// and the argument strings are replaced by whatever is passed, including null.
        /// </summary>
        private string _Name = "";
        private string _Field = "";
        /// <summary>
        /// Stored as given with no range check, and exposed unchanged through DecimalCount.
        /// </summary>
        private int _DecimalCount;
        /// <summary>
        /// Left at the enum's zero value by the constructors that take no EFormula.
        /// </summary>
        private EFormula _Formula;
        private ESumFormula _SumFormula;
        private string _FormulaArgument = "";
        private string _SumFormulaArgument = "";
        /// <summary>
        /// Takes a two-dimensional object array and two ints and returns an object. It is null
        /// unless a constructor that takes a Func is used.
        /// </summary>
        private Func<object[,], int, int, object> _Function;

        public CColumn(string Name, string Field, int DecimalCount)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
        }

        /// <summary>
        /// Same as the basic constructor plus a Func. No formula or sum formula is set.
        /// </summary>
        public CColumn(string Name, string Field, int DecimalCount, Func<object[,], int, int, object> Function)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _Function = Function;
        }

        /// <summary>
        /// The formula argument goes with the formula. The sum formula stays at its zero value.
        /// </summary>
        public CColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _Formula = Formula;
            _FormulaArgument = FormulaArgument;
        }

        public CColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument, Func<object[,], int, int, object> Function)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _Formula = Formula;
            _FormulaArgument = FormulaArgument;
            _Function = Function;
        }

        /// <summary>
        /// Sets only the sum formula and its argument, so Formula keeps its zero value and
        /// FormulaArgument stays empty.
        /// </summary>
        public CColumn(string Name, string Field, int DecimalCount, ESumFormula SumFormula, string SumFormulaArgument)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _SumFormula = SumFormula;
            _SumFormulaArgument = SumFormulaArgument;
        }

        public CColumn(string Name, string Field, int DecimalCount, ESumFormula SumFormula, string SumFormulaArgument, Func<object[,], int, int, object> Function)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _SumFormula = SumFormula;
            _SumFormulaArgument = SumFormulaArgument;
            _Function = Function;
        }

        /// <summary>
        /// Sets both formulas with their arguments but no Func, so Function stays null.
        /// </summary>
        public CColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument, ESumFormula SumFormula, string SumFormulaArgument)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _Formula = Formula;
            _FormulaArgument = FormulaArgument;
            _SumFormula = SumFormula;
            _SumFormulaArgument = SumFormulaArgument;
        }

        /// <summary>
        /// The only overload that sets every option at once.
        /// </summary>
        public CColumn(string Name, string Field, int DecimalCount, EFormula Formula, string FormulaArgument, ESumFormula SumFormula, string SumFormulaArgument, Func<object[,], int, int, object> Function)
        {
            _Name = Name;
            _Field = Field;
            _DecimalCount = DecimalCount;
            _Formula = Formula;
            _FormulaArgument = FormulaArgument;
            _SumFormula = SumFormula;
            _SumFormulaArgument = SumFormulaArgument;
            _Function = Function;
        }

        //-----------------------------------------------------------------------
        public string Name
        {
            get { return _Name; }
        }

        //-----------------------------------------------------------------------
        public string Field
        {
            get { return _Field; }
        }

        //-----------------------------------------------------------------------
        public int DecimalCount
        {
            get { return _DecimalCount; }
        }

        //-----------------------------------------------------------------------
        public EFormula Formula
        {
            get { return _Formula; }
        }

        //-----------------------------------------------------------------------
        public ESumFormula SumFormula
        {
            get { return _SumFormula; }
        }

        //-----------------------------------------------------------------------
        public string FormulaArgument
        {
            get { return _FormulaArgument; }
        }

        //-----------------------------------------------------------------------
        public string SumFormulaArgument
        {
            get { return _SumFormulaArgument; }
        }

        //-----------------------------------------------------------------------
        public Func<object[,], int, int, object> Function
        {
            // Null for columns built without a Func, so callers must check before invoking it.
            get { return _Function; }
        }

    }

}
