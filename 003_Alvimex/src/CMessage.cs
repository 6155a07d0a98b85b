/*
 * Gives the process one CMessage, which is created when Instance is first read.
 */
namespace Alvimex
{
/// <summary>
/// The process-wide message box helper.
/// </summary>
public sealed class CMessage : Common.CMessage
{
	private CMessage() { }

	public static CMessage Instance
	{
		get
		{
			return CSingleton.Instance;
		}
	}

	/// <summary>
	/// The runtime runs this static constructor once, on first access, even across threads.
	/// </summary>
	private static class CSingleton
	{
		public static readonly CMessage Instance;

		static CSingleton()
		{
			Instance = new CMessage();
		}
	}
}

}
