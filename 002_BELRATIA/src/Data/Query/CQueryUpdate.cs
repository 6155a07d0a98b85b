/*
 * Builds an SQL UPDATE statement. Value calls inherited from CQueryValue arrive at AddRawValue and
 * become column=value pairs for the SET list, and AddCondition collects AND-joined WHERE terms.
 * PrepareQuery assembles these into the command text, so all additions must come before it.
 */
namespace BELRATIA.Data.Query
{
    using System;

    public class CQueryUpdate : CQueryValue
    {
        public CQueryUpdate(System.Data.IDbConnection NewConnection, String NewTableName)
            : base(NewConnection)
        {
            this.TableName = NewTableName;
        }

        public CQueryUpdate(System.Data.IDbTransaction NewTransaction, String NewTableName)
            : base(NewTransaction)
        {
            this.TableName = NewTableName;
        }

        public override void AddRawValue(string Column, string Value)
        {
            if (this.UpdateString != "")
            {
                this.UpdateString += ",";
            }

            // Example: AddValue("A", 1) then AddValue("B", "x") with named parameters gives
            // A=1,B=@B.
            this.UpdateString += Column + "=" + Value;
        }

        /// <summary>
        /// As in the select builder, a condition whose text is empty adds nothing.
        /// </summary>
        public void AddCondition(Object Condition)
        {
            if (this.ConditionString != "" && Condition.ToString() != "")
            {
                this.ConditionString += " AND ";
            }

            this.ConditionString += Condition.ToString();
        }

        public override void PrepareQuery()
        {
            String QueryString = "UPDATE";

            if (this.TableName != "")
            {
                QueryString += " " + this.TableName;
            }

            if (this.UpdateString != "")
            {
                QueryString += " SET " + this.UpdateString;
            }

            // Without any condition the WHERE clause is left out, so the statement applies to
            // every row of the table.
            if (this.ConditionString != "")
            {
                QueryString += " WHERE " + this.ConditionString;
            }

            QueryString += ";";

            this.Command.CommandText = QueryString;
        }

        private String TableName = "";
        private String UpdateString = "";
        private String ConditionString = "";
    }
}
