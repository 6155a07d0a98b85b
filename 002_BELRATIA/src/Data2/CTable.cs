/*
 * Abstract generic table base for CObject row types; it has only a protected constructor.
 */
using BELRATIA.Common;

namespace BELRATIA.Data2
{
	public abstract class CTable<T>
		where T : CObject<T>, new()
	{
		protected CTable()
			: base()
		{
		}
	}

}
