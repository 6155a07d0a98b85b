/*
 * Startup base for a WinForms program. Run calls Setup, then runs a message loop on whatever Setup
 * assigned: the Form first, else the ApplicationContext, else a bare loop if RunInBackground is
 * set. When the loop ends it calls Shutdown once, and every failure goes to HandleException.
 */
using Alvimex.Common;
using Alvimex.Exceptions;
using System;
using System.Windows.Forms;

namespace Alvimex.Application
{
public abstract class CApplication
{

	protected CApplication() { }

	public void Run()
	{
		var Shutdown = false;

		try
		{
			Setup();

			if (Form != null)
				System.Windows.Forms.Application.Run(Form);
			else if (ApplicationContext != null)
				System.Windows.Forms.Application.Run(ApplicationContext);
			else if (RunInBackground)
				System.Windows.Forms.Application.Run();

			// Marks Shutdown as attempted, so the catch block won't call it again if Shutdown
			// itself throws.
			Shutdown = true;

			this.Shutdown();
		}
		catch (Exception Exception)
		{
			try
			{
				if (!Shutdown)
				{
					Shutdown = true;

					this.Shutdown();
				}
			}
			catch (Exception ShutdownException)
			{
				HandleException(ShutdownException);
			}

			HandleException(Exception);
		}
	}

	public void Run(string[] Arguments)
	{
		this.Arguments = Arguments;

		Run();
	}

	protected abstract void Setup();
	protected abstract void Shutdown();
	protected virtual void HandleException(Exception Exception) { CMessage.Instance.DisplayException(Exception); }

	public string[] Arguments { get; private set; }

	public Form Form { get; protected set; }
	public ApplicationContext ApplicationContext { get; protected set; }
	public bool RunInBackground { get; protected set; }
}

}
