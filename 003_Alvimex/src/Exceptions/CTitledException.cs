using Alvimex.Common;
using System;

namespace Alvimex.Exceptions
{
/// <summary>
/// An exception whose message is meant for the user; CMessage shows it under Title and with its
/// own DisplayMode.
/// </summary>
public class CTitledException : Exception
{
	public CTitledException(string Title, string Message, EDisplayMode DisplayMode = EDisplayMode.Default, Exception InnerException = null)
		: base(Message, InnerException)
	{
		this.Title = Title;
		this.DisplayMode = DisplayMode;
	}

	public string Title { get; private set; }
	public EDisplayMode DisplayMode { get; private set; }
}

}
