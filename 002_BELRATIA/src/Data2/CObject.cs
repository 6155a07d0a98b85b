/*
 * Abstract generic base whose type parameter must be the deriving class itself, with a public
 * parameterless constructor; it declares no members.
 */
using System.Data.Odbc;

using BELRATIA.Data2.Queries;
using BELRATIA.Data2.Syntaxes;

namespace BELRATIA.Data2
{
    public abstract class CObject<T> where T : CObject<T>, new()
    {
        protected CObject()
        {
        }
    }
}
