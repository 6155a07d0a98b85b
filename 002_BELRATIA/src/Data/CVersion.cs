/*
 * Brings a database schema up to a target version by running upgrade methods that a subclass marks
 * with a from-version and a to-version attribute. The constructor scans the runtime type for such
 * methods and keys each by its from-version. Check reads the stored version, creating the version
 * table at 0.0.0 when no row could be read. It then repeatedly looks up the method for the current
 * version, runs it in its own transaction, stores its to-version and moves on, until no method
 * starts at the current version. Upgrade methods reach that transaction through
 * InternalTransaction, so AddTable, AddColumn, SetColumn and the Transaction property work only
 * during an upgrade. The remaining public members build SQL fragments and type names that differ
 * between Access and SQL Server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using BELRATIA.Data.Query;
using BELRATIA.Data.Condition;
using BELRATIA.Common;

namespace BELRATIA.Data
{
    public abstract class CVersion
    {
        /// <summary>
        /// DatabaseType is not set here and keeps the field's default. BuildActionMap can run in
        /// this base constructor because GetType() already returns the derived type.
        /// </summary>
        public CVersion(string NewVersionTableName)
        {
            VersionTableName = NewVersionTableName;
            BuildActionMap();
        }

        public CVersion(string NewVersionTableName, EDatabaseType NewDatabaseType)
        {
            VersionTableName = NewVersionTableName;
            DatabaseType = NewDatabaseType;
            BuildActionMap();
        }

        public void Check(IDbConnection Connection)
        {
            bool TableExists = false;
            // GetVersion yields 0.0.0 with TableExists false both when the select throws and when
            // it returns no row.
            SVersion Version = GetVersion(Connection, ref TableExists);

            if (!TableExists)
                CreateVersionTable(Connection);

            // Example: the stored version is 0.0.0 and one method carries From(0,0,0) To(1,0,0).
            // That method runs and Version becomes 1.0.0. No method is keyed at 1.0.0, so
            // GetAction returns null and Check returns.
            while (true)
            {
                CAction Action = GetAction(Version);

                if (Action == null)
                    return;

                SVersion ToVersion = new SVersion(Action.ToVersion);

                // The next lookup uses ToVersion as its key. A to-version equal to or below the
                // current one would let the loop revisit a key and never end, so each step must
                // move strictly forward.
                if (ToVersion.LessOrEqual(Version))
                    throw new Exception("Version upgrades must be done in ascending order!");

                Upgrade(Connection, Action);

                Version = ToVersion;
            }
        }

        /// <summary>
        /// Used as the ActionMap key. The struct's default equality compares all three fields, so
        /// two values with the same numbers find the same action.
        /// </summary>
        private struct SVersion
        {
            public int Major;
            public int Minor;
            public int Revision;

            public SVersion(int NewMajor, int NewMinor, int NewRevision)
            {
                Major = NewMajor;
                Minor = NewMinor;
                Revision = NewRevision;
            }

            public SVersion(CVersionAttribute VersionAttribute)
            {
                Major = VersionAttribute.Major;
                Minor = VersionAttribute.Minor;
                Revision = VersionAttribute.Revision;
            }

            /// <summary>
            /// True only when all three parts are zero, e.g. the version CreateVersionTable stores.
            /// </summary>
            public bool NullVersion()
            {
                if (Major != 0)
                    return false;

                if (Minor != 0)
                    return false;

                if (Revision != 0)
                    return false;

                return true;
            }

            /// <summary>
            /// Compares part by part from Major down, so 1.2.5 is less than 1.10.0 because Minor 2
            /// &lt; 10 decides before Revision is looked at. Equal versions also return true.
            /// </summary>
            public bool LessOrEqual(SVersion Version)
            {
                if (Major < Version.Major)
                    return true;
                if (Major > Version.Major)
                    return false;

                if (Minor < Version.Minor)
                    return true;
                if (Minor > Version.Minor)
                    return false;

                if (Revision < Version.Revision)
                    return true;
                if (Revision > Version.Revision)
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Pairs a reflected upgrade method with its two attributes. Check reads ToVersion and
        /// Upgrade invokes Info.
        /// </summary>
        private class CAction
        {
            public CAction(MethodInfo NewInfo, CFromVersionAttribute NewFromVersion, CToVersionAttribute NewToVersion)
            {
                Info = NewInfo;
                FromVersion = NewFromVersion;
                ToVersion = NewToVersion;
            }

            public MethodInfo Info;
            public CFromVersionAttribute FromVersion;
            public CToVersionAttribute ToVersion;
        }

        private EDatabaseType DatabaseType;
        private string VersionTableName = "";
        /// <summary>
        /// Holds a transaction only while Upgrade or CreateVersionTable runs. Each finally block
        /// disposes it and sets it back to null.
        /// </summary>
        private IDbTransaction InternalTransaction;
        /// <summary>
        /// Maps a from-version to the one method that upgrades from it. Filled once by
        /// BuildActionMap.
        /// </summary>
        private Dictionary<SVersion, CAction> ActionMap;

        /// <summary>
        /// The upgrade method and SetVersion share one transaction, so the schema change and the
        /// new version number are committed or rolled back together.
        /// </summary>
        private void Upgrade(IDbConnection Connection, CAction Action)
        {
            try
            {
                InternalTransaction = Connection.BeginTransaction();

                if (InternalTransaction == null)
                    throw new Exception("Unable to begin a new transaction!");

                // Invoked with no arguments, so an upgrade method must take no parameters. An
                // exception it throws arrives wrapped by reflection, goes to the catch and is
                // rethrown after the rollback.
                Action.Info.Invoke(this, null);

                SetVersion(new SVersion(Action.ToVersion));

                InternalTransaction.Commit();
            }
            catch (Exception Exception)
            {
                if (InternalTransaction != null)
                    InternalTransaction.Rollback();

                throw Exception;
            }
            finally
            {
                if (InternalTransaction != null)
                {
                    InternalTransaction.Dispose();
                    InternalTransaction = null;
                }
            }
        }

        /// <summary>
        /// Creates the version table with an auto-increment key and three INT columns, then inserts
        /// the single 0.0.0 row that SetVersion later overwrites. Both steps share one transaction.
        /// </summary>
        private void CreateVersionTable(IDbConnection Connection)
        {
            try
            {
                InternalTransaction = Connection.BeginTransaction();

                if (InternalTransaction == null)
                    throw new Exception("Unable to begin a new transaction!");

                CQueryCreateTable QueryCreateTable = new CQueryCreateTable(InternalTransaction, VersionTableName);

                // AutoIncrement gives "AUTOINCREMENT" or "INT IDENTITY", depending on
                // DatabaseType.
                QueryCreateTable.AddColumn("tfId", AutoIncrement + " NOT NULL PRIMARY KEY");
                QueryCreateTable.AddColumn("tfMajor", "INT NOT NULL");
                QueryCreateTable.AddColumn("tfMinor", "INT NOT NULL");
                QueryCreateTable.AddColumn("tfRevision", "INT NOT NULL");
                QueryCreateTable.ExecuteNonQuery();

                CQueryInsert QueryInsert = new CQueryInsert(InternalTransaction, VersionTableName);
                QueryInsert.AddValue("tfMajor", 0);
                QueryInsert.AddValue("tfMinor", 0);
                QueryInsert.AddValue("tfRevision", 0);
                QueryInsert.ExecuteNonQuery();

                InternalTransaction.Commit();
            }
            catch (Exception Exception)
            {
                if (InternalTransaction != null)
                    InternalTransaction.Rollback();

                throw Exception;
            }
            finally
            {
                if (InternalTransaction != null)
                {
                    InternalTransaction.Dispose();
                    InternalTransaction = null;
                }
            }
        }

        /// <summary>
        /// Scans public and non-public instance methods of the runtime type. A method counts only
        /// if it carries both a from- and a to-version attribute declared directly on it, because
        /// inherit is false.
        /// </summary>
        private void BuildActionMap()
        {
            ActionMap = new Dictionary<SVersion, CAction>();

            MethodInfo[] MethodArray = GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);

            foreach (MethodInfo Method in MethodArray)
            {
                object[] FromVersionArray = Method.GetCustomAttributes(typeof(CFromVersionAttribute), false);
                CFromVersionAttribute FromVersionAttribute = FromVersionArray.Length > 0 ? FromVersionArray[0] as CFromVersionAttribute : null;

                if (FromVersionAttribute == null)
                    continue;

                object[] ToVersionArray = Method.GetCustomAttributes(typeof(CToVersionAttribute), false);
                CToVersionAttribute ToVersionAttribute = ToVersionArray.Length > 0 ? ToVersionArray[0] as CToVersionAttribute : null;

                if (ToVersionAttribute == null)
                    continue;

                // The indexer overwrites, so if two methods share a from-version, whichever
                // reflection lists last wins.
                ActionMap[new SVersion(FromVersionAttribute)] = new CAction(Method, FromVersionAttribute, ToVersionAttribute);
            }
        }

        /// <summary>
        /// The dictionary indexer throws KeyNotFoundException for an unknown version. Turning that
        /// into null is what ends the loop in Check.
        /// </summary>
        private CAction GetAction(SVersion Version)
        {
            try
            {
                return ActionMap[Version];
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Runs on the bare connection, outside any transaction. Any exception, such as a missing
        /// table, is swallowed and reported as 0.0.0.
        /// </summary>
        private SVersion GetVersion(IDbConnection Connection, ref bool TableExists)
        {
            try
            {
                TableExists = false;

                SVersion Version = new SVersion(0, 0, 0);

                CQuerySelect QuerySelect = new CQuerySelect(Connection);
                QuerySelect.AddTable(VersionTableName);
                QuerySelect.AddColumn("tfMajor");
                QuerySelect.AddColumn("tfMinor");
                QuerySelect.AddColumn("tfRevision");

                // Only the first row is read. TableExists turns true only once a row has actually
                // been read.
                using (IDataReader Reader = QuerySelect.ExecuteReader())
                    if (Reader.Read())
                    {
                        Version.Major = CConverter.Instance.ObjectToInt(Reader["tfMajor"], 0);
                        Version.Minor = CConverter.Instance.ObjectToInt(Reader["tfMinor"], 0);
                        Version.Revision = CConverter.Instance.ObjectToInt(Reader["tfRevision"], 0);

                        TableExists = true;
                    }

                return Version;
            }
            catch (Exception)
            {
                return new SVersion(0, 0, 0);
            }
        }

        /// <summary>
        /// The UPDATE has no condition and writes every row; the table holds the one row
        /// CreateVersionTable inserted. It needs InternalTransaction, so it is called only from
        /// Upgrade.
        /// </summary>
        private void SetVersion(SVersion Version)
        {
            CQueryUpdate Query = new CQueryUpdate(InternalTransaction, VersionTableName);
            Query.AddValue("tfMajor", Version.Major);
            Query.AddValue("tfMinor", Version.Minor);
            Query.AddValue("tfRevision", Version.Revision);
            Query.ExecuteNonQuery();
        }

        /// <summary>
        /// ColumnList alternates names and types, e.g. {"Id", AutoIncrement + " PRIMARY KEY",
        /// "Name", String(50)} gives two columns. Integer division drops an odd trailing element: a
        /// three-element list yields one column.
        /// </summary>
        protected void AddTable(string TableName, string[] ColumnList)
        {
            int Count = ColumnList.Length / 2;

            CQueryCreateTable QueryCreateTable = new CQueryCreateTable(InternalTransaction, TableName);

            for (int i = 0; i < Count; i++)
            {
                string ColumnName = ColumnList[i * 2];
                string ColumnType = ColumnList[i * 2 + 1];

                QueryCreateTable.AddColumn(ColumnName, ColumnType);
            }

            QueryCreateTable.ExecuteNonQuery();
        }

        protected void AddColumn(string TableName, string ColumnName, string ColumnType)
        {
            // Access takes "ADD COLUMN Name Type" and SQL Server "ADD Name Type". Table and column
            // names go into the SQL text unchanged.
            string Keyword = BuildKeyword("COLUMN ", "");

            string SqlCode = "ALTER TABLE " + TableName + " ADD " + Keyword + ColumnName + " " + ColumnType;

            CQuery Query = new CQuery(InternalTransaction, SqlCode);
            Query.ExecuteNonQuery();
        }

        protected void SetColumn(string TableName, string ColumnName, string ColumnType)
        {
            // Access and SQL Server both take "ALTER COLUMN".
            string SqlCode = "ALTER TABLE " + TableName + " ALTER COLUMN " + ColumnName + " " + ColumnType;

            CQuery Query = new CQuery(InternalTransaction, SqlCode);
            Query.ExecuteNonQuery();
        }

        /// <summary>
        /// Lets an upgrade method run its own queries inside the running upgrade transaction. It is
        /// null outside Upgrade and CreateVersionTable.
        /// </summary>
        public IDbTransaction Transaction { get { return InternalTransaction; } }

        /// <summary>
        /// Compares year, month and day separately, so any time of day on the same date matches.
        /// </summary>
        public string DateEqual(string Field, DateTime Date)
        {
            CConditionAnd ConditionAnd = new CConditionAnd();

            ConditionAnd.AddCondition("YEAR(" + Field + ") = " + Date.Year);
            ConditionAnd.AddCondition("MONTH(" + Field + ") = " + Date.Month);
            ConditionAnd.AddCondition("DAY(" + Field + ") = " + Date.Day);

            return ConditionAnd.ToString();
        }

        public string DateGreaterThan(string Field, DateTime Date)
        {
            return DateCondition(Field, Date, ">", ">");
        }

        public string DateGreaterThanOrEqual(string Field, DateTime Date)
        {
            return DateCondition(Field, Date, ">", ">=");
        }

        public string DateLessThan(string Field, DateTime Date)
        {
            return DateCondition(Field, Date, "<", "<");
        }

        public string DateLessThanOrEqual(string Field, DateTime Date)
        {
            return DateCondition(Field, Date, "<", "<=");
        }

        /// <summary>
        /// For day D of month M in year Y with "&gt;" and "&gt;=", the result is: year &gt; Y, OR
        /// (year = Y AND month &gt; M), OR (year = Y AND month = M AND day &gt;= D). Operator2 only
        /// affects the day term, which makes the inclusive variants.
        /// </summary>
        private string DateCondition(string Field, DateTime Date, string Operator1, string Operator2)
        {
            CConditionOr ConditionOr = new CConditionOr();

            CConditionAnd ConditionAnd1 = new CConditionAnd();
            ConditionAnd1.AddCondition("YEAR(" + Field + ") " + Operator1 + " " + Date.Year);
            ConditionOr.AddCondition(ConditionAnd1);

            CConditionAnd ConditionAnd2 = new CConditionAnd();
            ConditionAnd2.AddCondition("YEAR(" + Field + ") = " + Date.Year);
            ConditionAnd2.AddCondition("MONTH(" + Field + ") " + Operator1 + " " + Date.Month);
            ConditionOr.AddCondition(ConditionAnd2);

            CConditionAnd ConditionAnd3 = new CConditionAnd();
            ConditionAnd3.AddCondition("YEAR(" + Field + ") = " + Date.Year);
            ConditionAnd3.AddCondition("MONTH(" + Field + ") = " + Date.Month);
            ConditionAnd3.AddCondition("DAY(" + Field + ") " + Operator2 + " " + Date.Day);
            ConditionOr.AddCondition(ConditionAnd3);

            return ConditionOr.ToString();
        }

        /// <summary>
        /// Access gets IIF(c,t,f) and SQL Server gets CASE WHEN c THEN t ELSE f END. The three
        /// parts are inserted as raw SQL.
        /// </summary>
        public string IIF(string Condition, string TrueValue, string FalseValue)
        {
            string Access = "IIF(" + Condition + "," + TrueValue + "," + FalseValue + ")";
            string SqlServer = "CASE WHEN " + Condition + " THEN " + TrueValue + " ELSE " + FalseValue + " END";

            return BuildKeyword(Access, SqlServer);
        }

        /// <summary>
        /// These overloads, like Int8 to Int64, AutoIncrement64 and DateTime, bypass BuildKeyword
        /// and give one text for both database types.
        /// </summary>
        public string String() { return "NVARCHAR(MAX)"; }
        public string String(int Size) { return "NVARCHAR(" + Size + ")"; }
        public string String(int Size, bool FixedSize) { return (FixedSize ? "NCHAR" : "NVARCHAR") + "(" + Size + ")"; }

        public string AutoIncrement { get { return BuildKeyword("AUTOINCREMENT", "INT IDENTITY"); } }
        public string AutoIncrement64 { get { return "BIGINT IDENTITY"; } }

        public string Bool { get { return BuildKeyword("YESNO", "BIT"); } }

        public string Int8 { get { return "TINYINT"; } }
        public string Int16 { get { return "SMALLINT"; } }
        public string Int32 { get { return "INT"; } }
        public string Int64 { get { return "BIGINT"; } }

        public string Single { get { return BuildKeyword("SINGLE", "REAL"); } }

        public string Double { get { return BuildKeyword("DOUBLE", "FLOAT"); } }

        public string Money { get { return BuildKeyword("CURRENCY", "MONEY"); } }

        public string DateTime { get { return "DATETIME"; } }

        public string BinaryData { get { return BuildKeyword("OLEOBJECT", "VARBINARY(MAX)"); } }

        /// <summary>
        /// Any DatabaseType other than Access or SqlServer throws, so every property that calls
        /// this needs one of those two.
        /// </summary>
        protected string BuildKeyword(string AccessKeyword, string SqlServerKeyword)
        {
            switch (DatabaseType)
            {
                case EDatabaseType.Access: return AccessKeyword;
                case EDatabaseType.SqlServer: return SqlServerKeyword;
            }

            throw new Exception("Unknown database type!");
        }
    }
}
