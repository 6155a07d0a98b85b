using BELRATIA.Data2;
using System.Data;
using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2.Queries
{
    /// <summary>
    /// Represents a query that inserts a single row.
    /// </summary>
    public class CInsert : CValueQuery
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CInsert class.
        /// </summary>
        public CInsert()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the CInsert class.
        /// </summary>
        /// <param name="Database">The database to use.</param>
        public CInsert(CDatabase Database)
            : base(Database)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CInsert class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        public CInsert(CSyntax Syntax)
            : base(Syntax)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CInsert class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        public CInsert(CSyntax Syntax, CConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CInsert class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        public CInsert(CSyntax Syntax, IDbConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CInsert class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Transaction">The transaction to use.</param>
        public CInsert(CSyntax Syntax, IDbTransaction Transaction)
            : base(Syntax, Transaction)
        {
            
        }

        #endregion
        #region Methods

        /// <summary>
        /// Both arguments are ignored and nothing is stored, so no value added through any AddValue
        /// overload, including NULL and '?' placeholders, reaches this query.
        /// </summary>
        public override void AddRawValue(string Field, string RawValue)
        {

        }

        /// <summary>
        /// Supplies the statement text that CQuery uses for this query. The syntax, connection or
        /// transaction given to the constructors has no effect on it.
        /// </summary>
        protected override string BuildQueryString()
        {
            // Always returns an empty string, whatever values were added beforehand.
            return "";
        }

        #endregion
        #region Events
        #endregion
        #region Properties
        #endregion
    }
}
