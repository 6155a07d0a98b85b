/*
 * Declares an UPDATE query type built on CValueQuery, whose constructors forward a database, a
 * syntax, or a syntax with a connection or transaction to the base class.
 */
using System.Data;

using BELRATIA.Data2.Syntaxes;
using BELRATIA.Data2.Connections;

namespace BELRATIA.Data2.Queries
{
	/// <summary>
	/// Digunakan untuk Pendeklarasian Klaus UPDATE. (Keyword UPDATE)
	/// </summary>
	public class CUpdate : CValueQuery
    {
        #region Constructor

        public CUpdate() { }
        /// <summary>
        /// Each overload passes its arguments unchanged to the matching CValueQuery constructor,
        /// and all bodies are empty, so any setup of these values happens in the base class.
        /// </summary>
        public CUpdate(CDatabase Database) : base(Database) { }
		public CUpdate(CSyntax Syntax) : base(Syntax) { }
        public CUpdate(CSyntax Syntax, CConnection Connection) : base(Syntax, Connection) { }
        public CUpdate(CSyntax Syntax, IDbConnection Connection) : base(Syntax, Connection) { }
        public CUpdate(CSyntax Syntax, IDbTransaction Transaction) : base(Syntax, Transaction) { }

        #endregion

        #region override void AddRawValue(RawValue)
		public override void AddRawValue(string Field, string RawValue)
		{
        }
        #endregion

        #region override string BuildQueryString()
        protected override string BuildQueryString()
		{
			return "";
        }
        #endregion
    }
}
