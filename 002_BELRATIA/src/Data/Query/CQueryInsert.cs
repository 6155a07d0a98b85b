/*
 * Builds an SQL INSERT statement. The AddValue overloads inherited from CQueryValue each end in
 * AddRawValue, which appends the column and its value text to two parallel comma lists.
 * PrepareQuery then joins the table, columns and values into the command text. All values must be
 * added before PrepareQuery runs, and the order of AddRawValue calls fixes the order in which
 * columns pair with values.
 */
namespace BELRATIA.Data.Query
{
    using System;

    public class CQueryInsert : CQueryValue
    {
        public CQueryInsert(System.Data.IDbConnection NewConnection, String NewTableName)
            : base(NewConnection)
        {
            this.TableName = NewTableName;
        }

        public CQueryInsert(System.Data.IDbTransaction NewTransaction, String NewTableName)
            : base(NewTransaction)
        {
            this.TableName = NewTableName;
        }

        /// <summary>
        /// Both lists grow in the same call, so the nth column always pairs with the nth value.
        /// </summary>
        public override void AddRawValue(String Column, String Value)
        {
            if (this.ColumnString != "")
            {
                this.ColumnString += ",";
            }

            this.ColumnString += Column;

            if (this.ValueString != "")
            {
                this.ValueString += ",";
            }

            this.ValueString += Value;
        }

        public override void PrepareQuery()
        {
            String QueryString = "INSERT INTO";

            if (this.TableName != "")
            {
                QueryString += " " + this.TableName;
            }

            if (this.ColumnString != "")
            {
                QueryString += " (" + this.ColumnString + ")";
            }

            if (this.ValueString != "")
            {
                QueryString += " VALUES (" + this.ValueString + ")";
            }

            QueryString += ";";

            this.Command.CommandText = QueryString;
        }

        private String TableName = "";
        private String ColumnString = "";
        private String ValueString = "";
    }
}
