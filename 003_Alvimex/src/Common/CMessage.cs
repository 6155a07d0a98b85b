/*
 * Base class for modal MessageBox dialogs: plain, information, warning and error notices, question
 * prompts that return the user's DialogResult, and exception display. Each overload without a
 * title supplies a fixed default title. DisplayException chooses a display mode, decides from it
 * whether to include a stack trace, and shows the result as an error dialog.
 */
using Alvimex.Exceptions;
using Alvimex.ExtensionMethods;
using System;
using System.Windows.Forms;

namespace Alvimex.Common
{

public abstract class CMessage
{
	protected CMessage()
	{
		// Defaults: no mode is forced, and stack traces stay hidden unless some mode asks for
		// them.
		this.ForcedDisplayMode = EDisplayMode.Default;
		this.DefaultDisplayMode = EDefaultDisplayMode.NoStackTrace;
	}

	public void Display(string Message)
	{
		Display(Message, "Meddelande");
	}

	public void Display(string Message, string Title)
	{
		// Display uses no icon; the information, warning and error variants use the Asterisk,
		// Exclamation and Hand icons.
		MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.None);
	}

	public void DisplayInformation(string Message)
	{
		DisplayInformation(Message, "Information");
	}

	public void DisplayInformation(string Message, string Title)
	{
		MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
	}

	public void DisplayWarning(string Message)
	{
		DisplayWarning(Message, "Varning");
	}

	public void DisplayWarning(string Message, string Title)
	{
		MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	public void DisplayError(string Message)
	{
		DisplayError(Message, "Fel");
	}

	public void DisplayError(string Message, string Title)
	{
		MessageBox.Show(Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
	}

	public void DisplayException(Exception Exception)
	{
		DisplayException(Exception, "Fel", EDisplayMode.Default);
	}

	public void DisplayException(Exception Exception, EDisplayMode DisplayMode)
	{
		DisplayException(Exception, "Fel", DisplayMode);
	}

	public void DisplayException(Exception Exception, string Title)
	{
		DisplayException(Exception, Title, EDisplayMode.Default);
	}

	public void DisplayException(Exception Exception, string Title, EDisplayMode DisplayMode)
	{
		var TitledException = Exception as CTitledException;

		// Precedence runs ForcedDisplayMode, then the DisplayMode argument, then a
		// CTitledException's own mode; the first one that isn't Default wins.
		var CurrentDisplayMode = new Func<EDisplayMode>(() =>
			ForcedDisplayMode != EDisplayMode.Default ? ForcedDisplayMode :
			DisplayMode != EDisplayMode.Default ? DisplayMode :
			TitledException != null && TitledException.DisplayMode != EDisplayMode.Default ? TitledException.DisplayMode :
			EDisplayMode.Default
		).Invoke();

		// ForceStackTrace and ForceNoStackTrace decide directly, and otherwise DefaultDisplayMode
		// decides, where SystemStackTrace shows traces only for exceptions that are not
		// CTitledException. Example: with nothing forced, a Default argument and SystemStackTrace,
		// an ArgumentException gets a trace, but a CTitledException whose mode is Default does
		// not.
		var DisplayStackTrace = new Func<bool>(() =>
		{
			switch (CurrentDisplayMode)
			{
				case EDisplayMode.ForceStackTrace:
					return true;

				case EDisplayMode.ForceNoStackTrace:
					return false;

				default:
					switch (DefaultDisplayMode)
					{
						case EDefaultDisplayMode.NoStackTrace:
							return false;

						case EDefaultDisplayMode.SystemStackTrace:
							return TitledException == null;

						case EDefaultDisplayMode.AlwaysStackTrace:
							return true;

						default:
							return false;
					}
			}
		}).Invoke();

		// A CTitledException's Title replaces the caller's title.
		var CurrentTitle = TitledException != null ? TitledException.Title : Title;
		var CurrentMessage = Exception.GetMessage(true, DisplayStackTrace);

		// If GetMessage yields an empty string, no dialog is shown at all.
		if (!string.IsNullOrEmpty(CurrentMessage))
			DisplayError(CurrentMessage, CurrentTitle);
	}

	/// <summary>
	/// The question prompts return the button pressed, such as DialogResult.Retry, so callers can
	/// branch on it.
	/// </summary>
	public DialogResult DisplayAbortRetryIgnore(string Message)
	{
		return DisplayAbortRetryIgnore(Message, "Fråga");
	}

	public DialogResult DisplayAbortRetryIgnore(string Message, string Title)
	{
		return MessageBox.Show(Message, Title, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Question);
	}

	public DialogResult DisplayOkCancel(string Message)
	{
		return DisplayOkCancel(Message, "Fråga");
	}

	public DialogResult DisplayOkCancel(string Message, string Title)
	{
		return MessageBox.Show(Message, Title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
	}

	public DialogResult DisplayRetryCancel(string Message)
	{
		return DisplayRetryCancel(Message, "Fråga");
	}

	public DialogResult DisplayRetryCancel(string Message, string Title)
	{
		return MessageBox.Show(Message, Title, MessageBoxButtons.RetryCancel, MessageBoxIcon.Question);
	}

	public DialogResult DisplayYesNo(string Message)
	{
		return DisplayYesNo(Message, "Fråga");
	}

	public DialogResult DisplayYesNo(string Message, string Title)
	{
		return MessageBox.Show(Message, Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
	}

	public DialogResult DisplayYesNoCancel(string Message)
	{
		return DisplayYesNoCancel(Message, "Fråga");
	}

	public DialogResult DisplayYesNoCancel(string Message, string Title)
	{
		return MessageBox.Show(Message, Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
	}

	/// <summary>
	/// Set this to anything but Default to override every choice made per call or per exception.
	/// </summary>
	public EDisplayMode ForcedDisplayMode { get; set; }

	public EDefaultDisplayMode DefaultDisplayMode { get; set; }
}

}
