/*
 * Collects the parts of an SQL SELECT statement through chainable Add calls, joining them with
 * commas, or with AND for conditions. PrepareQuery assembles the parts in the fixed clause order
 * TOP, columns, FROM, WHERE, GROUP BY, ORDER BY and stores the result as the command text. Empty
 * arguments are ignored, so a clause appears only when something was added to it. The command text
 * changes only when PrepareQuery runs, so it must follow the last Add call.
 */
namespace BELRATIA.Data.Query
{
    using System;

    public class CQuerySelect : CQuery
    {
        public CQuerySelect(System.Data.IDbConnection NewConnection)
            : base(NewConnection)
        {
        }

        public CQuerySelect(System.Data.IDbTransaction NewTransaction)
            : base(NewTransaction)
        {
        }

        /// <summary>
        /// Tables added here go into a plain comma list and leave JoinCount unchanged, so they
        /// never trigger the parenthesis wrapping done by the join overloads.
        /// </summary>
        public CQuerySelect AddTable(String Table)
        {
            if (Table != "")
            {
                if (this.TableString != "")
                {
                    this.TableString += ",";
                }

                this.TableString += Table;
            }

            return this;
        }

        /// <summary>
        /// Appends Table after the given join keyword with no ON clause. From the second join on,
        /// the whole FROM text so far is wrapped in parentheses first, so each earlier join nests
        /// inside the next.
        /// </summary>
        public CQuerySelect AddTable(String Table, String JoinType)
        {
            if (Table != "")
            {
                if (this.JoinCount > 0)
                {
                    this.TableString = "(" + this.TableString + ")";
                }

                this.TableString += " " + JoinType + " " + Table;

                ++this.JoinCount;
            }

            return this;
        }

        /// <summary>
        /// Example: AddTable("A"), then AddTable("B", "INNER JOIN", "A.x=B.x"), then AddTable("C",
        /// "LEFT JOIN", "B.y=C.y") yields (A INNER JOIN B ON A.x=B.x) LEFT JOIN C ON B.y=C.y.
        /// </summary>
        public CQuerySelect AddTable(String Table, String JoinType, String JoinCondition)
        {
            if (Table != "")
            {
                if (this.JoinCount > 0)
                {
                    this.TableString = "(" + this.TableString + ")";
                }

                this.TableString += " " + JoinType + " " + Table + " ON " + JoinCondition;

                ++this.JoinCount;
            }

            return this;
        }

        public CQuerySelect AddColumn(String Column)
        {
            if (Column != "")
            {
                if (this.ColumnString != "")
                {
                    this.ColumnString += ",";
                }

                this.ColumnString += Column;
            }

            return this;
        }

        /// <summary>
        /// Condition may be any object whose ToString yields the SQL text, and all conditions are
        /// joined with AND. A null Condition throws at the ToString call.
        /// </summary>
        public CQuerySelect AddCondition(Object Condition)
        {
            String ConditionString = Condition.ToString();

            if (ConditionString != "")
            {
                if (this.ConditionString != "")
                {
                    this.ConditionString += " AND ";
                }

                this.ConditionString += ConditionString;
            }

            return this;
        }

        /// <summary>
        /// Unlike the other Add methods, this one returns nothing, so it cannot be chained.
        /// </summary>
        public void AddGroup(String Group)
        {
            if (Group != "")
            {
                if (this.GroupString != "")
                {
                    this.GroupString += ",";
                }

                this.GroupString += Group;
            }
        }

        public CQuerySelect AddOrder(String Order)
        {
            if (Order != "")
            {
                if (this.OrderString != "")
                {
                    this.OrderString += ",";
                }

                this.OrderString += Order;
            }

            return this;
        }

        public int Skip
        {
            get
            {
                return this.InternalSkip;
            }
            set
            {
                this.InternalSkip = value;
            }
        }

        public int Limit
        {
            get
            {
                return this.InternalLimit;
            }
            set
            {
                this.InternalLimit = value;
            }
        }

        public override void PrepareQuery()
        {
            String QueryString = "SELECT";

            // InternalLimit starts at -1, which leaves TOP out. Any value from 0 up is emitted, so
            // Limit = 0 gives SELECT TOP 0.
            if (this.InternalLimit >= 0)
            {
                QueryString += " TOP " + this.InternalLimit;
            }

            // With no columns added, the query selects every column.
            QueryString += this.ColumnString != "" ? " " + this.ColumnString : " *";

            if (this.TableString != "")
            {
                QueryString += " FROM " + this.TableString;
            }

            if (this.ConditionString != "")
            {
                QueryString += " WHERE " + this.ConditionString;
            }

            if (this.GroupString != "")
            {
                QueryString += " GROUP BY " + this.GroupString;
            }

            if (this.OrderString != "")
            {
                QueryString += " ORDER BY " + this.OrderString;
            }

            QueryString += ";";

            this.Command.CommandText = QueryString;
        }

        /// <summary>
        /// Counts the tables added through the join overloads. Once it is above zero, the next join
        /// wraps everything before it in parentheses.
        /// </summary>
        private int JoinCount;
        private int InternalSkip = -1;
        private int InternalLimit = -1;
        private String TableString = "";
        private String ColumnString = "";
        private String ConditionString = "";
        private String GroupString = "";
        private String OrderString = "";
    }
}
