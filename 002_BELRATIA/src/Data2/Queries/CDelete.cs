using BELRATIA.Data2;
using System.Data;
using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2.Queries
{
    /// <summary>
    /// Represents a query that deletes rows.
    /// </summary>
    public class CDelete : CQuery
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CDelete class.
        /// </summary>
        public CDelete()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the CDelete class.
        /// </summary>
        /// <param name="Database">The database to use.</param>
        public CDelete(CDatabase Database)
            : base(Database)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CDelete class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        public CDelete(CSyntax Syntax)
            : base(Syntax)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CDelete class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        public CDelete(CSyntax Syntax, CConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CDelete class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        public CDelete(CSyntax Syntax, IDbConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CDelete class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Transaction">The transaction to use.</param>
        public CDelete(CSyntax Syntax, IDbTransaction Transaction)
            : base(Syntax, Transaction)
        {
            
        }

        #endregion
        #region Methods

        /// <summary>
        /// Supplies the statement text that CQuery uses for this query. The syntax, connection or
        /// transaction given to the constructors has no effect on it, so every instance builds the
        /// same text.
        /// </summary>
        protected override string BuildQueryString()
        {
            // Always returns an empty string, so building a CDelete yields empty command text
            // whichever constructor was used and whatever rows the caller had in mind.
            return "";
        }

        #endregion
        #region Events
        #endregion
        #region Properties
        #endregion
    }
}
