/*
 * Brings a SQL Server schema in line with an XML description of tables, columns and foreign keys,
 * changing only what differs. Three entry points wrap a string, a file or a stream in an XML
 * reader. Check loads the document, requires a root element named "database" and runs the whole
 * pass in one transaction that commits on success and rolls back on any exception. ParseDatabase
 * and ParseTable map element names to handlers and pass them to HandleNode, which walks child
 * elements in document order. Each handler first queries the system catalog and then issues only
 * the create, alter, rename or drop statement it needs.
 */
using System;
using System.Data;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using BELRATIA.Data.Query;

namespace BELRATIA.Data
{
    public abstract class CVersion2
    {
        protected CVersion2()
        {
        }

        public void CheckFromXml(IDbConnection Connection, string Data)
        {
            using (XmlTextReader XmlTextReader = new XmlTextReader(new StringReader(Data)))
            {
                // With no resolver, DTDs or external entities that the document references are not
                // fetched.
                XmlTextReader.XmlResolver = null;
                Check(Connection, XmlTextReader);
            }
        }

        public void CheckFromFile(IDbConnection Connection, string FileName)
        {
            using (XmlTextReader XmlTextReader = new XmlTextReader(FileName))
            {
                XmlTextReader.XmlResolver = null;
                Check(Connection, XmlTextReader);
            }
        }

        public void CheckFromStream(IDbConnection Connection, Stream Stream)
        {
            using (XmlTextReader XmlTextReader = new XmlTextReader(Stream))
            {
                XmlTextReader.XmlResolver = null;
                Check(Connection, XmlTextReader);
            }
        }

        private void Check(IDbConnection Connection, XmlReader Reader)
        {
            XmlDocument XmlDocument = new XmlDocument();

            XmlDocument.Load(Reader);

            // Selecting "database" from the document node matches only a root element of that
            // name; any other root throws.
            XmlElement DatabaseNode = XmlDocument.SelectSingleNode("database") as XmlElement;

            if (DatabaseNode == null)
                throw new Exception("No database version root node exists!");

            // Every handler runs its commands on this one transaction, so an exception anywhere
            // undoes all earlier steps of the pass before being rethrown.
            using (IDbTransaction Transaction = Connection.BeginTransaction())
                try
                {
                    CDatabase Database = new CDatabase();

                    ParseDatabase(
                        Transaction,
                        DatabaseNode,
                        Database);

                    Transaction.Commit();
                }
                catch
                {
                    Transaction.Rollback();
                    throw;
                }
        }

        private void ParseDatabase(IDbTransaction Transaction, XmlElement Node, CDatabase Database)
        {
            // The keys are lower-case because HandleNode lower-cases element names before lookup.
            // XmlElement.GetAttribute returns "" for a missing attribute, so handlers get empty
            // strings, never null.
            Dictionary<string, Action<XmlElement>> ActionMap = new Dictionary<string, Action<XmlElement>>();

            ActionMap["table"] = (ChildNode) =>
            {
                string TableName = StringValue(ChildNode.GetAttribute("name"));

                // A table that already exists goes to UpdateTable; a missing one is created. Then
                // the child elements of the "table" node (its columns) are applied.
                if (TableExists(Transaction, TableName))
                    UpdateTable(Transaction, TableName);
                else
                    CreateTable(Transaction, TableName);

                // ParseTable gets the table name through CTable so its column handlers can address
                // the table.
                ParseTable(Transaction, ChildNode, new CTable(Database, TableName));
            };

            // A missing source table is skipped, so running the same XML again after the rename
            // changes nothing. An existing target name throws and rolls back the whole pass.
            ActionMap["rename_table"] = (ChildNode) =>
            {
                string TableName = StringValue(ChildNode.GetAttribute("name"));
                string NewTableName = StringValue(ChildNode.GetAttribute("new_name"));

                if (TableExists(Transaction, TableName))
                {
                    if (TableExists(Transaction, NewTableName))
                        throw new Exception("Unable to rename table \"" + TableName + "\" into \"" + NewTableName + "\", table already exists!");
                    else
                        RenameTable(Transaction, TableName, NewTableName);
                }
            };

            // Dropped only if present, so the element can stay in the XML across runs.
            ActionMap["remove_table"] = (ChildNode) =>
            {
                string TableName = StringValue(ChildNode.GetAttribute("name"));

                if (TableExists(Transaction, TableName))
                    RemoveTable(Transaction, TableName);
            };

            // A foreign key already joining the same four names is dropped and recreated, so
            // changed on_update or on_delete rules take effect. A missing rule attribute gives ""
            // and CreateReference leaves that clause out.
            ActionMap["reference"] = (ChildNode) =>
            {
                string FromTableName = StringValue(ChildNode.GetAttribute("from_table"));
                string FromColumnName = StringValue(ChildNode.GetAttribute("from_column"));
                string ToTableName = StringValue(ChildNode.GetAttribute("to_table"));
                string ToColumnName = StringValue(ChildNode.GetAttribute("to_column"));
                string OnUpdate = StringValue(ChildNode.GetAttribute("on_update"));
                string OnDelete = StringValue(ChildNode.GetAttribute("on_delete"));

                if (ReferenceExists(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName))
                    UpdateReference(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName, OnUpdate, OnDelete);
                else
                    CreateReference(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName, OnUpdate, OnDelete);
            };

            // Does nothing when no foreign key joins these columns.
            ActionMap["remove_reference"] = (ChildNode) =>
            {
                string FromTableName = StringValue(ChildNode.GetAttribute("from_table"));
                string FromColumnName = StringValue(ChildNode.GetAttribute("from_column"));
                string ToTableName = StringValue(ChildNode.GetAttribute("to_table"));
                string ToColumnName = StringValue(ChildNode.GetAttribute("to_column"));

                if (ReferenceExists(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName))
                    RemoveReference(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName);
            };

            HandleNode(Node, ActionMap);
        }

        private void ParseTable(IDbTransaction Transaction, XmlElement Node, CTable Table)
        {
            Dictionary<string, Action<XmlElement>> ActionMap = new Dictionary<string, Action<XmlElement>>();

            // A missing primary_key or not_null attribute reads as "", which BoolValue turns into
            // false.
            ActionMap["column"] = (ChildNode) =>
            {
                string ColumnName = StringValue(ChildNode.GetAttribute("name"));
                string ColumnType = StringValue(ChildNode.GetAttribute("type"));
                bool PrimaryKey = BoolValue(ChildNode.GetAttribute("primary_key"));
                bool NotNull = BoolValue(ChildNode.GetAttribute("not_null"));

                // An existing column gets ALTER COLUMN only when its type or nullability in the
                // database differs from the XML's; a primary key column counts as NOT NULL.
                if (ColumnExists(Transaction, Table.Name, ColumnName))
                {
                    // Example: XML "NVARCHAR(40)" with not_null true, against a database column
                    // nvarchar(50) that is nullable. Size 40 differs from 50, so ALTER COLUMN sets
                    // NVARCHAR(40) NOT NULL.
                    if (!ColumnMatches(Transaction, Table.Name, ColumnName, new CType(ColumnType), PrimaryKey || NotNull))
                        UpdateColumn(Transaction, Table.Name, ColumnName, ColumnType, PrimaryKey || NotNull);
                }
                else
                    CreateColumn(Transaction, Table.Name, ColumnName, ColumnType, PrimaryKey, NotNull);
            };

            // Same rules as rename_table: a missing source column is skipped and an existing
            // target name throws.
            ActionMap["rename_column"] = (ChildNode) =>
            {
                string ColumnName = StringValue(ChildNode.GetAttribute("name"));
                string NewColumnName = StringValue(ChildNode.GetAttribute("new_name"));

                if (ColumnExists(Transaction, Table.Name, ColumnName))
                {
                    if (ColumnExists(Transaction, Table.Name, NewColumnName))
                        throw new Exception("Unable to rename column \"" + ColumnName + "\" into \"" + NewColumnName + "\" in table \"" + Table.Name + "\", column already exists!");
                    else
                        RenameColumn(Transaction, Table.Name, ColumnName, NewColumnName);
                }
            };

            // Dropped only if the column exists.
            ActionMap["remove_column"] = (ChildNode) =>
            {
                string ColumnName = StringValue(ChildNode.GetAttribute("name"));

                if (ColumnExists(Transaction, Table.Name, ColumnName))
                    RemoveColumn(Transaction, Table.Name, ColumnName);
            };

            HandleNode(Node, ActionMap);
        }

        /// <summary>
        /// Text, whitespace and XML comment nodes are skipped. Element names are compared
        /// lower-cased, so "Table" and "TABLE" both match. An unknown element throws, which rolls
        /// back the pass.
        /// </summary>
        private void HandleNode(XmlElement Node, Dictionary<string, Action<XmlElement>> Actions)
        {
            foreach (XmlNode ChildNode in Node.ChildNodes)
                if (ChildNode.NodeType == XmlNodeType.Element)
                {
                    Action<XmlElement> Action = null;
                    Action = Actions.TryGetValue(ChildNode.Name.ToLower(), out Action) ? Action : null;

                    if (Action == null)
                        throw new Exception("Unknown database version object \"" + ChildNode.Name + "\"!");

                    Action(ChildNode as XmlElement);
                }
        }

        /// <summary>
        /// SQL Server needs at least one column in CREATE TABLE, so the table starts with one INT
        /// column named XXX. ParseTable then adds the columns listed in the XML.
        /// </summary>
        private void CreateTable(IDbTransaction Transaction, string TableName)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "CREATE TABLE " + SafeName(TableName) + " (XXX INT)";

                Command.ExecuteNonQuery();
            }
        }

        private void UpdateTable(IDbTransaction Transaction, string TableName)
        {

        }

        /// <summary>
        /// sp_rename receives both names as parameters, so they are not spliced into the SQL text.
        /// </summary>
        private void RenameTable(IDbTransaction Transaction, string TableName, string NewTableName)
        {
            CQuery Query = new CQuery(Transaction, "EXEC sp_rename @TableName, @NewTableName");

            // The new name is taken as it is, so it is not bracketed.
            Query.AddParameter("@TableName", SafeName(TableName));
            Query.AddParameter("@NewTableName", NewTableName);
            Query.ExecuteNonQuery();
        }

        private void RemoveTable(IDbTransaction Transaction, string TableName)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "DROP TABLE " + SafeName(TableName);

                Command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Example: type "INT", primary_key true, not_null true gives "ALTER TABLE [T] ADD [Id] INT
        /// PRIMARY KEY NOT NULL".
        /// </summary>
        private void CreateColumn(IDbTransaction Transaction, string TableName, string ColumnName, string Type, bool PrimaryKey, bool NotNull)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "ALTER TABLE " + SafeName(TableName) + " ADD " + SafeName(ColumnName) + " " + BuildType(Type, PrimaryKey, NotNull);

                Command.ExecuteNonQuery();
            }
        }

        private void UpdateColumn(IDbTransaction Transaction, string TableName, string ColumnName, string Type, bool NotNull)
        {
            // NotNull here is PrimaryKey || NotNull from the column handler, so a key column stays
            // NOT NULL.
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                // ALTER COLUMN takes the type and NULL / NOT NULL only, never a key.
                Command.CommandText = "ALTER TABLE " + SafeName(TableName) + " ALTER COLUMN " + SafeName(ColumnName) + " " + Type + (NotNull ? " NOT NULL" : " NULL");

                Command.ExecuteNonQuery();
            }
        }

        private void RenameColumn(IDbTransaction Transaction, string TableName, string ColumnName, string NewColumnName)
        {
            CQuery Query = new CQuery(Transaction, "EXEC sp_rename @ColumnName, @NewColumnName, 'COLUMN'");

            // Passes "[Table].[Column]" as the object, and 'COLUMN' tells sp_rename that the
            // object is a column.
            Query.AddParameter("@ColumnName", SafeName(TableName) + "." + SafeName(ColumnName));
            Query.AddParameter("@NewColumnName", NewColumnName);
            Query.ExecuteNonQuery();
        }

        private void RemoveColumn(IDbTransaction Transaction, string TableName, string ColumnName)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "ALTER TABLE " + SafeName(TableName) + " DROP COLUMN " + SafeName(ColumnName);

                Command.ExecuteNonQuery();
            }
        }

        private void CreateReference(IDbTransaction Transaction, string FromTableName, string FromColumnName, string ToTableName, string ToColumnName, string OnUpdate, string OnDelete)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                // The constraint is named from its table and column, e.g. "FK_A_BId"; an empty rule
                // is left out.
                Command.CommandText = "ALTER TABLE " + SafeName(FromTableName) + " ADD CONSTRAINT " + SafeName("FK_" + FromTableName + "_" + FromColumnName) + " FOREIGN KEY (" + SafeName(FromColumnName) + ") REFERENCES " + SafeName(ToTableName) + " (" + SafeName(ToColumnName) + ")" + (OnUpdate != "" ? " ON UPDATE " + OnUpdate : "") + (OnDelete != "" ? " ON DELETE " + OnDelete : "");

                Command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The old key is found by its actual name, whatever it is. After the update the key always
        /// carries the FK_Table_Column name that CreateReference builds.
        /// </summary>
        private void UpdateReference(IDbTransaction Transaction, string FromTableName, string FromColumnName, string ToTableName, string ToColumnName, string OnUpdate, string OnDelete)
        {
            RemoveReference(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName);
            CreateReference(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName, OnUpdate, OnDelete);
        }

        /// <summary>
        /// Drops the constraint by the name ReferenceName looks up. Callers reach this only after
        /// ReferenceExists has found one.
        /// </summary>
        private void RemoveReference(IDbTransaction Transaction, string FromTableName, string FromColumnName, string ToTableName, string ToColumnName)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "ALTER TABLE " + SafeName(FromTableName) + " DROP CONSTRAINT " + SafeName(ReferenceName(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName));

                Command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Matches the name in sys.tables in any schema. The name is quoted by SafeString, and
        /// COUNT(*) returns an int, so the cast holds.
        /// </summary>
        private bool TableExists(IDbTransaction Transaction, string TableName)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "SELECT COUNT(*) FROM sys.tables AS T WHERE T.name = " + SafeString(TableName);

                return (int)Command.ExecuteScalar() > 0;
            }
        }

        /// <summary>
        /// Matches column and table by name across schemas, like TableExists.
        /// </summary>
        private bool ColumnExists(IDbTransaction Transaction, string TableName, string ColumnName)
        {
            using (IDbCommand Command = Transaction.Connection.CreateCommand())
            {
                Command.Transaction = Transaction;

                Command.CommandText = "SELECT COUNT(*) FROM sys.columns AS C INNER JOIN sys.tables AS T ON C.object_id = T.object_id WHERE C.name = " + SafeString(ColumnName) + " AND T.name = " + SafeString(TableName);

                return (int)Command.ExecuteScalar() > 0;
            }
        }

        /// <summary>
        /// Whether the column in the database has the given type and nullability; a part of the
        /// type that is not given (INT has no size) is not compared.
        /// </summary>
        private bool ColumnMatches(IDbTransaction Transaction, string TableName, string ColumnName, CType Type, bool NotNull)
        {
            // Table and column names go in as parameters. INFORMATION_SCHEMA reports -1 as the
            // length of a MAX type, which matches CType's value for "MAX".
            CQuery Query = new CQuery(Transaction, "SELECT DATA_TYPE, CHARACTER_MAXIMUM_LENGTH, NUMERIC_PRECISION, NUMERIC_SCALE, IS_NULLABLE FROM INFORMATION_SCHEMA.COLUMNS WHERE TABLE_NAME = @TableName AND COLUMN_NAME = @ColumnName");

            Query.AddParameter("@TableName", TableName);
            Query.AddParameter("@ColumnName", ColumnName);

            using (IDataReader Reader = Query.ExecuteReader())
            {
                // The result of Read is not checked; the column handler calls this only after
                // ColumnExists found the column.
                Reader.Read();

                // Catalog columns that do not apply, such as length for INT, arrive as DBNull and
                // become null. IS_NULLABLE is "NO" for a NOT NULL column.
                return Type.Matches(new CType(Reader.GetString(0), IntValue(Reader[1]), IntValue(Reader[2]), IntValue(Reader[3]))) && (Reader.GetString(4) == "NO") == NotNull;
            }
        }

        private bool ReferenceExists(IDbTransaction Transaction, string FromTableName, string FromColumnName, string ToTableName, string ToColumnName)
        {
            return ReferenceName(Transaction, FromTableName, FromColumnName, ToTableName, ToColumnName) != null;
        }

        /// <summary>
        /// The name of the foreign key from the column to the column, looked up by tables and
        /// columns in any schema; null when there is none.
        /// </summary>
        private string ReferenceName(IDbTransaction Transaction, string FromTableName, string FromColumnName, string ToTableName, string ToColumnName)
        {
            // Joins each foreign key column to its table and column on both the referencing and
            // the referenced side.
            CQuery Query = new CQuery(Transaction, "SELECT FK.name FROM sys.foreign_keys AS FK INNER JOIN sys.foreign_key_columns AS FKC ON FKC.constraint_object_id = FK.object_id"
                + " INNER JOIN sys.tables AS FT ON FT.object_id = FKC.parent_object_id INNER JOIN sys.columns AS FC ON FC.object_id = FKC.parent_object_id AND FC.column_id = FKC.parent_column_id"
                + " INNER JOIN sys.tables AS TT ON TT.object_id = FKC.referenced_object_id INNER JOIN sys.columns AS TC ON TC.object_id = FKC.referenced_object_id AND TC.column_id = FKC.referenced_column_id"
                + " WHERE FT.name = @FromTableName AND FC.name = @FromColumnName AND TT.name = @ToTableName AND TC.name = @ToColumnName");

            Query.AddParameter("@FromTableName", FromTableName);
            Query.AddParameter("@FromColumnName", FromColumnName);
            Query.AddParameter("@ToTableName", ToTableName);
            Query.AddParameter("@ToColumnName", ToColumnName);

            // ExecuteScalar gives the first column of the first row, or null when there is no row;
            // the cast keeps that null.
            return Query.ExecuteScalar() as string;
        }

        private string BuildType(string Type, bool PrimaryKey, bool NotNull)
        {
            // Primary key comes before NOT NULL, e.g. "INT" + true + false gives "INT PRIMARY
            // KEY".
            return Type + (PrimaryKey ? " PRIMARY KEY" : "") + (NotNull ? " NOT NULL" : "");
        }

        /// <summary>
        /// Single quotes are removed and "]" is doubled so the name cannot close the brackets
        /// early: "a]b" becomes "[a]]b]" and "it's" becomes "[its]".
        /// </summary>
        private string SafeName(string Name)
        {
            return "[" + Name.Replace("'", "").Replace("]", "]]") + "]";
        }

        private string SafeName(string Name, string Alias)
        {
            return "[" + Name.Replace("'", "").Replace("]", "]]") + "] AS " + Alias;
        }

        /// <summary>
        /// Doubles single quotes inside a SQL string literal: "a'b" becomes "'a''b'".
        /// </summary>
        private string SafeString(string String)
        {
            return "'" + String.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Returns the attribute text unchanged.
        /// </summary>
        private static string StringValue(string String)
        {
            return String;
        }

        /// <summary>
        /// Only "true" in any letter case gives true. "1", "yes" and "" all give false.
        /// </summary>
        private static bool BoolValue(string String)
        {
            return String.ToLower() == "true";
        }

        /// <summary>
        /// Text that does not parse as an int gives DefaultValue; CType passes 0, so "DECIMAL(x)"
        /// gets precision 0.
        /// </summary>
        private static int IntValue(string String, int DefaultValue)
        {
            int Value = 0;

            if (!int.TryParse(String, out Value))
                return DefaultValue;

            return Value;
        }

        /// <summary>
        /// Turns a catalog value into a nullable int, with DBNull becoming null. Convert.ToInt32
        /// also accepts the tinyint that NUMERIC_PRECISION and NUMERIC_SCALE come back as.
        /// </summary>
        private static int? IntValue(object Value)
        {
            return Value is DBNull ? (int?)null : Convert.ToInt32(Value);
        }

        private class CDatabase
        {
            public CDatabase()
            {
            }
        }

        /// <summary>
        /// The column handlers read only Name.
        /// </summary>
        private class CTable
        {
            public CTable(CDatabase Database, string Name)
            {
                this.Database = Database;
                this.Name = Name;
            }

            public CDatabase Database { get; private set; }
            public string Name { get; private set; }
        }

        private class CType
        {
            /// <summary>
            /// A declared type: "NVARCHAR(40)" has size 40, "NVARCHAR(MAX)" size -1, "DECIMAL(18,2)"
            /// precision 18 and scale 2. A part that is not written, or that follows another word
            /// than the type's name ("INT IDENTITY(1,1)"), stays null.
            /// </summary>
            public CType(string Declaration)
            {
                // Splitting on the brackets and comma gives: "DECIMAL(18,2)" →
                // ["DECIMAL","18","2",""] (4 parts), "DECIMAL(18)" → ["DECIMAL","18",""] (3
                // parts), "INT" → ["INT"] (1 part).
                string[] Parts = Declaration.Split('(', ',', ')');
                string[] Words = Parts[0].Trim().Split(' ');

                Type = Words[0].ToLower();

                // "INT IDENTITY(1,1)" has two words before the bracket and "INT" has fewer than
                // three parts. Both leave Size, Precision and Scale null.
                if (Words.Length > 1 || Parts.Length < 3)
                    return;

                // Precision and scale are read only for decimal and numeric; size only for names
                // ending in "char" or "binary", such as nvarchar, varchar or varbinary.
                if (Type == "decimal" || Type == "numeric")
                {
                    Precision = IntValue(Parts[1].Trim(), 0);
                    Scale = Parts.Length > 3 ? IntValue(Parts[2].Trim(), 0) : (int?)null;
                }
                else if (Type.EndsWith("char") || Type.EndsWith("binary"))
                    Size = Parts[1].Trim().ToUpper() == "MAX" ? -1 : IntValue(Parts[1].Trim(), 0);
            }

            /// <summary>
            /// Builds a type from catalog values. Lower-casing the name makes it comparable with a
            /// parsed declaration.
            /// </summary>
            public CType(string Type, int? Size, int? Precision, int? Scale)
            {
                this.Type = Type.ToLower();
                this.Size = Size;
                this.Precision = Precision;
                this.Scale = Scale;
            }

            public string Type { get; private set; }
            public int? Size { get; private set; }
            public int? Precision { get; private set; }
            public int? Scale { get; private set; }

            /// <summary>Whether Other has this type; only the parts this one holds are compared.</summary>
            public bool Matches(CType Other)
            {
                // Example: XML "INT" parses with Precision null, so the catalog's precision for
                // int is ignored and only "int" == "int" decides.
                return Type == Other.Type && (Size == null || Size == Other.Size) && (Precision == null || Precision == Other.Precision) && (Scale == null || Scale == Other.Scale);
            }
        }
    }
}
