/*
 * Self-referencing generic base that requires a parameterless constructor; it declares no members.
 */
using System.Data.SqlClient;
using BELRATIA.Common;
using BELRATIA.Data.Query;

namespace BELRATIA.Data
{
	public abstract class CObject<T>
		where T : CObject<T>, new()
	{
		public CObject()
			: base()
		{
		}
	}
}
