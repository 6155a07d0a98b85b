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
}

}
