/*
 * Provides the typed value-adding front end shared by the insert and update builders. Each
 * AddValue overload decides whether a value is written into the SQL text as a literal or sent as a
 * command parameter. Every path ends in the abstract AddRawValue, which the subclass places in its
 * own statement. Booleans and integers become literals; strings, floating and decimal numbers and
 * dates become parameters; null becomes the NULL keyword.
 */
namespace BELRATIA.Data.Query
{
    using System;

    public abstract class CQueryValue : CQuery
    {
        public CQueryValue(System.Data.IDbConnection NewConnection)
            : base(NewConnection)
        {
        }

        public CQueryValue(System.Data.IDbConnection NewConnection, String QueryString)
            : base(NewConnection, QueryString)
        {
        }

        public CQueryValue(System.Data.IDbTransaction NewTransaction)
            : base(NewTransaction)
        {
        }

        public CQueryValue(System.Data.IDbTransaction NewTransaction, String QueryString)
            : base(NewTransaction, QueryString)
        {
        }

        public CQueryValue(System.Data.IDbCommand NewCommand)
            : base(NewCommand)
        {
        }

        public abstract void AddRawValue(String Column, String Value);

        /// <summary>
        /// Strings always go through a parameter, so their text is never pasted into the SQL. An
        /// empty string stays an empty parameter value here.
        /// </summary>
        public void AddValue(String Column, String Value)
        {
            this.AddValueAsParameter(Column, Value);
        }

        /// <summary>
        /// Example: a null or "" Value with UseNullIfEmpty true writes the literal NULL. With
        /// UseNullIfEmpty false, the value goes through the string overload as a parameter.
        /// </summary>
        public void AddValue(String Column, String Value, bool UseNullIfEmpty)
        {
            if (UseNullIfEmpty)
            {
                if (Value == null || Value == "")
                {
                    this.AddRawValue(Column, "NULL");
                    return;
                }
            }

            this.AddValue(Column, Value);
        }

        /// <summary>
        /// Booleans are written as the literals 1 or 0 rather than as parameters.
        /// </summary>
        public void AddValue(String Column, bool Value)
        {
            this.AddRawValue(Column, Value ? "1" : "0");
        }

        public void AddValue(String Column, short Value)
        {
            this.AddRawValue(Column, Value.ToString());
        }

        public void AddValue(String Column, int Value)
        {
            this.AddRawValue(Column, Value.ToString());
        }

        public void AddValue(String Column, long Value)
        {
            this.AddRawValue(Column, Value.ToString());
        }

        public void AddValue(String Column, float Value)
        {
            this.AddValueAsParameter(Column, Value);
        }

        public void AddValue(String Column, double Value)
        {
            this.AddValueAsParameter(Column, Value);
        }

        public void AddValue(String Column, decimal Value)
        {
            this.AddValueAsParameter(Column, Value);
        }

        public void AddValue(String Column, DateTime Value)
        {
            this.AddValueAsParameter(Column, Value);
        }

        /// <summary>
        /// A negative id stands for no reference: -1 writes NULL, while 0 and above are written as
        /// integer literals.
        /// </summary>
        public void AddValueAsId(String Column, int Value)
        {
            if (Value >= 0)
            {
                this.AddValue(Column, Value);
            }
            else
            {
                this.AddRawValue(Column, "NULL");
            }
        }

        public void AddValueAsId(String Column, long Value)
        {
            if (Value >= 0)
            {
                this.AddValue(Column, Value);
            }
            else
            {
                this.AddRawValue(Column, "NULL");
            }
        }

        public void AddValueAsParameter(String Column, Object Value)
        {
            String Parameter = "@" + Column;

            this.AddRawValue(Column, this.NamedParameters ? Parameter : "?");
            this.AddParameter(Parameter, Value);
        }

        /// <summary>
        /// Dispatches on the runtime type in this order: null or DBNull become NULL, then string,
        /// bool, int, short and long go to their own overloads. Every other type, such as double,
        /// decimal, DateTime or byte, falls through to a parameter.
        /// </summary>
        public void AddValueAsObject(String Column, Object Value)
        {
            if (Value == null)
            {
                this.AddRawValue(Column, "NULL");
                return;
            }

            if (Value is System.DBNull)
            {
                this.AddRawValue(Column, "NULL");
                return;
            }

            if (Value is String)
            {
                this.AddValue(Column, (string)Value);
                return;
            }

            if (Value is bool)
            {
                this.AddValue(Column, (bool)Value);
                return;
            }

            if (Value is int)
            {
                this.AddValue(Column, (int)Value);
                return;
            }

            if (Value is short)
            {
                this.AddValue(Column, (short)Value);
                return;
            }

            if (Value is long)
            {
                this.AddValue(Column, (long)Value);
                return;
            }

            this.AddValueAsParameter(Column, Value);
        }

        public bool NamedParameters
        {
            get
            {
                return this.InternalNamedParameters;
            }
            set
            {
                this.InternalNamedParameters = value;
            }
        }

        private bool InternalNamedParameters = true;
    }
}
