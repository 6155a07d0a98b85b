/*
 * Shows modal message boxes through MessageBox.Show, and each call blocks until the user closes
 * the box. The question methods return the clicked button as a DialogResult for the caller to
 * test. DisplayException takes its text from BuildExceptionMessage, whose level of detail depends
 * on the ForceSilentExceptions flag of the single shared instance.
 */
using System;
using System.Windows.Forms;
using BELRATIA.Exceptions;

namespace BELRATIA.Common
{
    /// <summary>
    /// Message boxes with Swedish titles. DisplayException shows the message chain, and also the
    /// type and stack trace unless the exception is a CSilentException or ForceSilentExceptions is
    /// set.
    /// </summary>
    public sealed class CMessage
    {
        #region Constructors

        private CMessage()
        {

        }

        #endregion

        #region Methods (Public)

        public void DisplayException(Exception Exception)
        {
            MessageBox.Show(BuildExceptionMessage(Exception), "Fel", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        public void DisplayWarning(string Message)
        {
            MessageBox.Show(Message, "Varning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public DialogResult DisplayYesNo(string Message)
        {
            return MessageBox.Show(Message, "Fråga", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public DialogResult DisplayYesNoCancel(string Message)
        {
            return MessageBox.Show(Message, "Fråga", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public DialogResult DisplayOkCancel(string Message)
        {
            return MessageBox.Show(Message, "Fråga", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        #endregion

        #region Methods (Private)

        private string BuildExceptionMessage(Exception Error)
        {
            // The outer message comes first, then each inner exception's message on its own line:
            // an outer "A" wrapping "B" gives "A\nB".
            string Message = Error.Message;

            for (Exception Exception = Error.InnerException; Exception != null; Exception = Exception.InnerException)
                Message += "\n" + Exception.Message;

            // The type and stack trace added here are those of the outer exception only. An
            // exception that was never thrown has a null StackTrace, so only its type is added.
            if (ForceSilentExceptions == false && (Error is CSilentException) == false)
                Message += "\n\n" + Error.GetType() + "\n" + Error.StackTrace;

            return Message;
        }

        #endregion

        #region Attributes (Public)

        /// <summary>
        /// The flag lives on the single shared instance, so setting it changes DisplayException for
        /// every caller; it starts out false.
        /// </summary>
        public bool ForceSilentExceptions { get; set; }

        public static CMessage Instance
        {
            get
            {
                return CSingleton.Instance;
            }
        }

        #endregion

        #region Classes (Private)

        private static class CSingleton
        {
            public static readonly CMessage Instance;

            static CSingleton()
            {
                Instance = new CMessage();
            }
        }

        #endregion
    }
}
