using BELRATIA.Data2;
using System.Data;
using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2.Queries
{
    /// <summary>
    /// Represents a query that creates a field.
    /// </summary>
    public class CCreateField : CQuery
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the CCreateField class.
        /// </summary>
        public CCreateField()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the CCreateField class.
        /// </summary>
        /// <param name="Database">The database to use.</param>
        public CCreateField(CDatabase Database)
            : base(Database)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CCreateField class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        public CCreateField(CSyntax Syntax)
            : base(Syntax)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CCreateField class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        public CCreateField(CSyntax Syntax, CConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CCreateField class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Connection">The connection to use.</param>
        public CCreateField(CSyntax Syntax, IDbConnection Connection)
            : base(Syntax, Connection)
        {

        }

        /// <summary>
        /// Initializes a new instance of the CCreateField class.
        /// </summary>
        /// <param name="Syntax">The syntax to use.</param>
        /// <param name="Transaction">The transaction to use.</param>
        public CCreateField(CSyntax Syntax, IDbTransaction Transaction)
            : base(Syntax, Transaction)
        {
            
        }

        #endregion
        #region Methods

        /// <summary>
        /// Supplies the statement text that CQuery uses for this query. This override takes no
        /// account of the syntax, connection or transaction handed to the constructors, so every
        /// instance builds the same text.
        /// </summary>
        protected override string BuildQueryString()
        {
            // Always returns an empty string, so building a CCreateField yields empty command text
            // whichever constructor was used and whatever field the caller had in mind.
            return "";
        }

        #endregion
        #region Events
        #endregion
        #region Properties
        #endregion
    }
}
