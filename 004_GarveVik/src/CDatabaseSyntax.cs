/*
 * CDatabaseSyntax builds SQL text fragments such as type names, conditional expressions and date
 * comparisons, adjusted to the database type reported by the COperator passed to the constructor.
 * Members that differ between engines switch on Operator.DatabaseType on every call rather than
 * caching it, and return an empty string for any type other than Access or SqlServer. Date
 * conditions are assembled from YEAR, MONTH and DAY clauses grouped with CConditionAnd and
 * CConditionOr, whose ToString produces the final SQL text.
 */
using System;
using BELRATIA.Data.Condition;

namespace GarveVik
{
    #region CDatabaseSyntax

    class CDatabaseSyntax
    {
        #region Private Members

        /// <summary>
        /// Source of the database type that every engine-specific member reads; it is only set by
        /// the constructor.
        /// </summary>
        private COperator Operator;

        #endregion

        #region Constructors

        public CDatabaseSyntax(COperator Operator)
        {
            this.Operator = Operator;
        }

        #endregion

        #region Reserved Words

        /// <summary>
        /// Lets callers supply both engine variants of a snippet and get back only the one for the
        /// current database.
        /// </summary>
        public string Switch(string AccessString, string SqlServerString)
        {
            switch (Operator.DatabaseType) {
                case EDatabaseType.Access: return AccessString;
                case EDatabaseType.SqlServer: return SqlServerString;
                default: return "";
            }
        }

        #endregion

        #region Functions

        /// <summary>
        /// Field, condition and values are inserted verbatim, so callers must pass SQL that is
        /// already quoted; SqlServer gets a CASE expression where Access uses its IIF function.
        /// </summary>
        public string IIF(string Condition, string TrueValue, string FalseValue)
        {
            switch (Operator.DatabaseType) {
                case EDatabaseType.Access:
                    return "IIF(" + Condition + "," + TrueValue + "," + FalseValue + ")";
                case EDatabaseType.SqlServer:
                    return "CASE WHEN " + Condition + " THEN " + TrueValue + " ELSE " + FalseValue + " END";
                default: return "";
            }
        }

        #endregion

        #region Date Functions

        /// <summary>
        /// Compares the year, month and day parts separately, so any time of day stored in Field
        /// does not affect equality. For year Y, month M and day D the AND group holds YEAR(Field)
        /// = Y, MONTH(Field) = M and DAY(Field) = D.
        /// </summary>
        public string DateEqual(string Field, System.DateTime Date)
        {
            CConditionAnd Condition = new CConditionAnd();
            Condition.AddCondition("YEAR(" + Field + ") = " + Date.Year);
            Condition.AddCondition("MONTH(" + Field + ") = " + Date.Month);
            Condition.AddCondition("DAY(" + Field + ") = " + Date.Day);
            return Condition.ToString();
        }

        public string DateGreaterThan(string Field, System.DateTime Date)
        {
            return DateCondition(Field, Date, ">", ">");
        }

        public string DateGreaterThanOrEqual(string Field, System.DateTime Date)
        {
            return DateCondition(Field, Date, ">", ">=");
        }

        public string DateLessThan(string Field, System.DateTime Date)
        {
            return DateCondition(Field, Date, "<", "<");
        }

        public string DateLessThanOrEqual(string Field, System.DateTime Date)
        {
            return DateCondition(Field, Date, "<", "<=");
        }

        /// <summary>
        /// Builds a lexicographic comparison on year, then month, then day as an OR of three AND
        /// groups. Operator1 is always strict, so only the day test in Operator2 decides whether
        /// the given date itself matches. DateGreaterThanOrEqual passes "&gt;" and "&gt;=", so a
        /// row on the same day passes through the third group, while an earlier month in the same
        /// year fails all three.
        /// </summary>
        private string DateCondition(string Field, System.DateTime Date, string Operator1, string Operator2)
        {
            CConditionOr Condition = new CConditionOr();

            CConditionAnd YearCondition = new CConditionAnd();
            YearCondition.AddCondition("YEAR(" + Field + ") " + Operator1 + " " + Date.Year);
            Condition.AddCondition(YearCondition);

            CConditionAnd MonthCondition = new CConditionAnd();
            // The month test applies only inside the same year; a later year is already covered by
            // the first group.
            MonthCondition.AddCondition("YEAR(" + Field + ") = " + Date.Year);
            MonthCondition.AddCondition("MONTH(" + Field + ") " + Operator1 + " " + Date.Month);
            Condition.AddCondition(MonthCondition);

            CConditionAnd DayCondition = new CConditionAnd();
            DayCondition.AddCondition("YEAR(" + Field + ") = " + Date.Year);
            DayCondition.AddCondition("MONTH(" + Field + ") = " + Date.Month);
            DayCondition.AddCondition("DAY(" + Field + ") " + Operator2 + " " + Date.Day);
            Condition.AddCondition(DayCondition);

            return Condition.ToString();
        }

        #endregion

        #region Data Types

        #region Strings

        /// <summary>
        /// Returns NVARCHAR types whatever the database type is, unlike the switched members.
        /// </summary>
        public string String()
        {
            return "NVARCHAR(MAX)";
        }

        public string String(int Size)
        {
            return "NVARCHAR(" + Size + ")";
        }

        #endregion

        #region Integers

        /// <summary>
        /// Used as a column type; for SqlServer it includes both the integer type and the IDENTITY
        /// property.
        /// </summary>
        public string AutoIncrement
        {
            get {
                switch (Operator.DatabaseType) {
                    case EDatabaseType.Access: return "AUTOINCREMENT";
                    case EDatabaseType.SqlServer: return "INT IDENTITY";
                    default: return "";
                }
            }
        }

        public string Bool
        {
            get {
                switch (Operator.DatabaseType) {
                    case EDatabaseType.Access: return "YESNO";
                    case EDatabaseType.SqlServer: return "BIT";
                    default: return "";
                }
            }
        }

        /// <summary>
        /// Integer type names are the same text for both engines, so these do not consult the
        /// operator.
        /// </summary>
        public string Int8
        {
            get {
                return "TINYINT";
            }
        }

        public string Int16
        {
            get {
                return "SMALLINT";
            }
        }

        public string Int32
        {
            get {
                return "INT";
            }
        }

        public string Int64
        {
            get {
                return "BIGINT";
            }
        }

        #endregion

        #region Floatings

        public string Single
        {
            get {
                switch (Operator.DatabaseType) {
                    case EDatabaseType.Access: return "SINGLE";
                    case EDatabaseType.SqlServer: return "REAL";
                    default: return "";
                }
            }
        }

        public string Double
        {
            get {
                switch (Operator.DatabaseType) {
                    case EDatabaseType.Access: return "DOUBLE";
                    case EDatabaseType.SqlServer: return "FLOAT";
                    default: return "";
                }
            }
        }

        #endregion

        #region Money

        public string Money
        {
            get {
                switch (Operator.DatabaseType) {
                    case EDatabaseType.Access: return "CURRENCY";
                    case EDatabaseType.SqlServer: return "MONEY";
                    default: return "";
                }
            }
        }

        #endregion

        #region DateTime

        public string DateTime
        {
            get {
                return "DATETIME";
            }
        }

        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Reads through to the operator each time, so it reflects any change to the operator's
        /// database type.
        /// </summary>
        public EDatabaseType DatabaseType
        {
            get { return Operator.DatabaseType; }
        }

        #endregion
    }

    #endregion
}
