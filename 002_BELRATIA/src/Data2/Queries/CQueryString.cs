/*
 * A query whose SQL is a fixed string given at construction. Each constructor forwards its source
 * of syntax, connection or transaction to CQuery and keeps the text for BuildQueryString to
 * return.
 */
using System.Data;

using BELRATIA.Common;
using BELRATIA.Data2.Conditions;
using BELRATIA.Data2.Connections;
using BELRATIA.Data2.Syntaxes;

namespace BELRATIA.Data2.Queries
{
    public class CQueryString : CQuery
    {
        private string _QueryString = "";

        /// <summary>
        /// Neither this constructor nor the syntax-only one creates a command, so such a query can
        /// supply its text but cannot add parameters or execute.
        /// </summary>
        public CQueryString(string QueryString)
            : base()
        {
            _QueryString = QueryString;
        }

        public CQueryString(CDatabase Database, string QueryString)
            : base(Database) 
        {
            _QueryString = QueryString;
        }

        public CQueryString(CSyntax Syntax, string QueryString)
            : base(Syntax)
        {
            _QueryString = QueryString;
        }

        /// <summary>
        /// The connection comes unopened from the CConnection; open it through Connection before
        /// executing.
        /// </summary>
        public CQueryString(CSyntax Syntax, CConnection Connection, string QueryString)
            : base(Syntax, Connection)
        {
            _QueryString = QueryString;
        }

        public CQueryString(CSyntax Syntax, IDbConnection Connection, string QueryString)
            : base(Syntax, Connection)
        {
            _QueryString = QueryString;
        }

        public CQueryString(CSyntax Syntax, IDbTransaction Transaction, string QueryString)
            : base(Syntax, Transaction)
        {
            _QueryString = QueryString;
        }

        protected override string BuildQueryString()
        {
            return _QueryString;
        }
    }
}
