/*
 * Holds the single process-wide instance of the Common.CCommon helpers, which a nested class's
 * static constructor creates on first access to Instance.
 */
namespace Alvimex
{
/// <summary>
/// The process-wide common helpers.
/// </summary>
public sealed class CCommon : Common.CCommon
{
	private CCommon() { }

	public static CCommon Instance
	{
		get
		{
			return CSingleton.Instance;
		}
	}

	private static class CSingleton
	{
		public static readonly CCommon Instance;

		static CSingleton()
		{
			Instance = new CCommon();
		}
	}
}

}
