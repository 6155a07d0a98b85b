/*
 * Base class for operations that keeps the owning operator and reads error reporting, database
 * syntax, company id, connection string and database type from it on each access, so later changes
 * in the operator are visible.
 */
using System;

namespace GarveVik.Operations
{
    internal abstract class COperation
    {
        private COperator _Operator;

        /// <summary>
        /// Errors are stored on the shared operator rather than on the operation, so every
        /// operation built on the same operator reports into one place.
        /// </summary>
        internal void SetError(Exception Error)
        {
            _Operator.SetError(Error);
        }

        internal COperator Operator
        {
            get { return _Operator; }
        }

        internal CDatabaseSyntax DatabaseSyntax
        {
            get { return _Operator.DatabaseSyntax; }
        }

        internal int CompanyId
        {
            get { return _Operator.CompanyId; }
        }

        internal string ConnectionString
        {
            get { return _Operator.ConnectionString; }
        }

        internal EDatabaseType DatabaseType
        {
            get { return _Operator.DatabaseType; }
        }

        protected COperation(COperator Operator)
        {
            _Operator = Operator;
        }
    }
}
