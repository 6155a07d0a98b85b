using System;

namespace Alvimex.Exceptions
{
/// <summary>
/// An error with a message for the user, shown under the title "Fel".
/// </summary>
public class CError : CTitledException
{
	public CError(string Message)
		: base("Fel", Message)
	{
	}

	public CError(string Message, Exception InnerException)
		: base("Fel", Message, Common.EDisplayMode.Default, InnerException)
	{
	}
}

}
