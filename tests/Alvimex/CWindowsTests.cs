/*
 * Runs CApplication's setup and shutdown sequence and CMessage's exception dialog under Windows
 * Forms. CTestApplication records each hook it overrides in Calls, so the order can be compared
 * with a pipe-joined string. CaptureMessageBox reads a modal box by polling the open forms with a
 * timer in the same message loop, and the stack-trace theory sets CMessage's global modes and
 * restores them in finally.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Alvimex.Application;
using Alvimex.Common;
using Alvimex.Exceptions;
using Xunit;

namespace AlvimexTests
{
	/// <summary>
	/// Needs an X display: xvfb-run -a dotnet test ...
	/// </summary>
	public class CWindowsTests
	{
		class CTestApplication : CApplication
		{
			public List<string> Calls = new List<string>();
			public bool ShowForm;
			public bool FailSetup;
			public bool FailShutdown;

			protected override void Setup()
			{
				// Records the arguments given to Run, or an empty list when there are none.
				Calls.Add("Setup " + string.Join(" ", Arguments ?? new string[0]));
				if (FailSetup)
					throw new Exception("setup");
				if (ShowForm)
				{
					Form = new Form();
					// Closing the form as soon as it is shown lets Run return without user input.
					Form.Shown += (S, E) => Form.Close();
				}
			}

			protected override void Shutdown()
			{
				Calls.Add("Shutdown");
				if (FailShutdown)
					throw new Exception("shutdown");
			}

			protected override void HandleException(Exception Exception)
			{
				Calls.Add("Handle " + Exception.Message);
			}
		}

		/// <summary>
		/// In the second row Setup throws, yet Shutdown still runs, and its exception is handled
		/// before the one from Setup.
		/// </summary>
		[Theory]
		[InlineData(true, false, false, "Setup a b|Shutdown")]
		[InlineData(false, true, true, "Setup a b|Shutdown|Handle shutdown|Handle setup")]
		[InlineData(true, false, true, "Setup a b|Shutdown|Handle shutdown")]
		public void Application_RunSetsUpShowsAndShutsDown(bool ShowForm, bool FailSetup, bool FailShutdown, string Calls)
		{
			var Application = new CTestApplication { ShowForm = ShowForm, FailSetup = FailSetup, FailShutdown = FailShutdown };

			Application.Run(new[] { "a", "b" });

			Assert.Equal(Calls, string.Join("|", Application.Calls));
		}

		/// <summary>
		/// Shows the message box and reads its title and text (Mono's MessageBoxForm) before closing it.
		/// </summary>
		static string[] CaptureMessageBox(Action Show)
		{
			string[] Result = null;

			// A Forms timer ticks on the UI thread inside the modal loop that Show starts, so the
			// handler can find and close the box while Show is blocked.
			using (var Timer = new Timer { Interval = 50 })
			{
				Timer.Tick += (S, E) =>
				{
					foreach (Form Form in System.Windows.Forms.Application.OpenForms)
					{
						// The message box is recognised by its private msgbox_text field; other
						// forms have no such field.
						var Field = Form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);

						if (Field != null)
						{
							Result = new[] { Form.Text, (string)Field.GetValue(Form) };
							Timer.Stop();
							Form.Close();
							return;
						}
					}
				};
				Timer.Start();
				Show();
			}

			// Stays null if no message box was found before Show returned.
			return Result;
		}

		/// <summary>
		/// A Forced mode overrides everything, an Argument overrides the exception's own mode, and
		/// that mode overrides Default. With a Default titled mode, SystemStackTrace shows the
		/// trace only for a plain exception, while AlwaysStackTrace shows it for any exception.
		/// </summary>
		[Theory]
		[InlineData(EDisplayMode.Default, EDisplayMode.Default, null, EDefaultDisplayMode.NoStackTrace, false)]
		[InlineData(EDisplayMode.Default, EDisplayMode.Default, null, EDefaultDisplayMode.SystemStackTrace, true)]
		[InlineData(EDisplayMode.Default, EDisplayMode.Default, EDisplayMode.Default, EDefaultDisplayMode.SystemStackTrace, false)]
		[InlineData(EDisplayMode.Default, EDisplayMode.Default, EDisplayMode.Default, EDefaultDisplayMode.AlwaysStackTrace, true)]
		[InlineData(EDisplayMode.Default, EDisplayMode.Default, EDisplayMode.ForceStackTrace, EDefaultDisplayMode.NoStackTrace, true)]
		[InlineData(EDisplayMode.Default, EDisplayMode.ForceNoStackTrace, EDisplayMode.ForceStackTrace, EDefaultDisplayMode.AlwaysStackTrace, false)]
		[InlineData(EDisplayMode.ForceStackTrace, EDisplayMode.ForceNoStackTrace, EDisplayMode.ForceNoStackTrace, EDefaultDisplayMode.NoStackTrace, true)]
		public void Message_DisplayExceptionStackTraceRules(EDisplayMode Forced, EDisplayMode Argument, EDisplayMode? TitledMode, EDefaultDisplayMode Default, bool StackTrace)
		{
			Exception Exception;
			try
			{
				var Inner = new InvalidOperationException("inre");
				// Throwing and catching gives the exception a real stack trace to show.
				throw TitledMode != null ? new CTitledException("Titel", "yttre", TitledMode.Value, Inner) : new Exception("yttre", Inner);
			}
			catch (Exception Caught)
			{
				Exception = Caught;
			}

			var Message = Alvimex.CMessage.Instance;
			try
			{
				Message.ForcedDisplayMode = Forced;
				Message.DefaultDisplayMode = Default;

				var Shown = CaptureMessageBox(() => Message.DisplayException(Exception, "Rubrik", Argument));

				// A titled exception's own title replaces the caption passed in.
				Assert.Equal(TitledMode != null ? "Titel" : "Rubrik", Shown[0]);
				Assert.StartsWith("yttre\ninre", Shown[1]);
				// The trace follows a blank line and starts with the exception's type name.
				Assert.Equal(StackTrace, Shown[1].Contains("\n\n" + Exception.GetType()));
			}
			finally
			{
				// CMessage is a shared instance, so both modes are reset for other tests.
				Message.ForcedDisplayMode = EDisplayMode.Default;
				Message.DefaultDisplayMode = EDefaultDisplayMode.NoStackTrace;
			}
		}
	}
}
