/*
 * Collects several mail messages and sends them later in one or more SMTP sessions, using the
 * connection settings of the IEmail it was created with. Each added message becomes the current
 * one, and attachments go to the message added last, so the order of calls is: add a message, add
 * its attachments, then add the next message. Messages get 1-based ids equal to the list count
 * after adding. Sending carries on past failed messages, records each error text by id and returns
 * the failed ids; Send and SendWithLimit then return false through SetError but still give the ids
 * back.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Net.Mail;
using System.Net;
using System.IO;

namespace GarveVik.Operations.Email
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)
    ]
    internal class CEmailBatch : COperation, IEmailBatch
    {

        #region Private Fields

        //-----------------------------------------------------------------------
        private IEmail Email;
        /// <summary>
        /// The target of AddAttachmentFromFile and AddAttachmentFromFileData. It is null until the
        /// first message is added.
        /// </summary>
        private MailMessage CurrentEmailMessage;
        /// <summary>
        /// Messages are never removed, so sending the same batch a second time sends every message
        /// again.
        /// </summary>
        private List<System.Net.Mail.MailMessage> EmailMessages;
        /// <summary>
        /// Keys are the 1-based message ids. Values are the exception messages from the last send
        /// run.
        /// </summary>
        private Dictionary<int, string> Errors;

        #endregion Private Fields

        #region Private Functions

        internal CEmailBatch(COperator Operator, IEmail Email) : base(Operator)
        {
            // The IEmail reference is kept, not its current values, so the settings used are the
            // ones in place when sending.
            this.Email = Email;
            EmailMessages = new List<MailMessage>();
            Errors = new Dictionary<int, string>();
        }

        //-----------------------------------------------------------------------
        private int[] SendEmailMessages(int? MaxMessagesPerSession)
        {

            int NextMessageIndex = 0;
            List<int> FailedIds = new List<int>();

            // Only errors from this run are kept. Ids that failed in an earlier run give an empty
            // message afterwards.
            Errors.Clear();

            // A limit below 1 is treated as no limit, so every message goes through one session.
            if (MaxMessagesPerSession.HasValue && (MaxMessagesPerSession.Value < 1))
            {
                MaxMessagesPerSession = null;
            }

            // Each pass of this loop is one SMTP session covering one slice of the list.
            while (NextMessageIndex < EmailMessages.Count)
            {

                // The slice ends at the limit or at the end of the list. For example, 5 messages
                // with a limit of 2 give the slices 0–2, 2–4 and 4–5, which is three sessions.
                int MaxMessageIndex = MaxMessagesPerSession.HasValue ? System.Math.Min(EmailMessages.Count, NextMessageIndex + MaxMessagesPerSession.Value) : EmailMessages.Count;

                // Setting up the client is not inside the per-message try block. An exception
                // here, for example from an invalid port, ends the whole run and leaves no failed
                // ids.
                SmtpClient smtpClient = Email.SmtpPort > 0 ? new SmtpClient(Email.SmtpHost, Email.SmtpPort) : new SmtpClient(Email.SmtpHost);

                // Credentials follow the same rule as in CEmail: explicit ones only when a domain,
                // user name or password is set, with the domain form only when a domain is given.
                if (!string.IsNullOrEmpty(Email.SmtpDomain) || !string.IsNullOrEmpty(Email.SmtpUserName) || !string.IsNullOrEmpty(Email.SmtpPassword))
                {
                    smtpClient.Credentials = !string.IsNullOrEmpty(Email.SmtpDomain) ? new NetworkCredential(Email.SmtpUserName, Email.SmtpPassword, Email.SmtpDomain) : new NetworkCredential(Email.SmtpUserName, Email.SmtpPassword);
                }

                if (Email.UseDefaultCredentials)
                {
                    smtpClient.UseDefaultCredentials = true;
                }

                smtpClient.EnableSsl = Email.EnableSSL;

                for (int i = NextMessageIndex; i < MaxMessageIndex; i++)
                {

                    // A failed message does not stop the session. The remaining messages in the
                    // slice are still tried.
                    try
                    {
                        smtpClient.Send(EmailMessages[i]);
                    }
                    catch (Exception e)
                    {
                        // Ids are 1-based, so the message at index 0 is reported as id 1, the same
                        // number AddEmailMessage returned for it.
                        int FailedId = i + 1;
                        // The indexer assignment overwrites any earlier entry for this id, so the
                        // stored text is from the latest failure.
                        Errors[FailedId] = e.Message;
                        FailedIds.Add(FailedId);
                    }

                }

                // Ends this session, so the next slice opens a session of its own.
                smtpClient.Dispose();

                // Moves the start of the next session past the slice just sent. Because the slice
                // end is never past Count, the loop ends.
                NextMessageIndex = MaxMessageIndex;
            }

            // The ids come out in ascending order, because the messages are tried in list order.
            return FailedIds.ToArray();

        }

        //-----------------------------------------------------------------------
        private int AddEmailMessage(string From, string To, string Subject, string Message, bool MessageAsHtml)
        {

            // The From and To strings are parsed here, so an invalid address throws before the
            // message is added and leaves the id count unchanged.
            MailMessage mailMessage = new MailMessage(From, To, Subject, Message);
            mailMessage.IsBodyHtml = MessageAsHtml;

            EmailMessages.Add(mailMessage);

            // From now on, attachment calls go to this message and not to any earlier one.
            CurrentEmailMessage = mailMessage;

            // The new message's 1-based id, which is also its position in the send order.
            return EmailMessages.Count;

        }

        //-----------------------------------------------------------------------
        private int AddEmailMessage(string From, string[] To, string[] CarbonCopy, string[] BlindCarbonCopy, string Subject, string Message, bool MessageAsHtml)
        {

            // Built with the parameterless constructor so that the To, CC and BCC arrays can each
            // be added in full. A null array throws before the message is queued.
            MailMessage mailMessage = new MailMessage();

            mailMessage.From = new MailAddress(From);
            mailMessage.Subject = Subject;
            mailMessage.Body = Message;
            mailMessage.IsBodyHtml = MessageAsHtml;

            foreach (string to in To)
            {
                mailMessage.To.Add(to);
            }

            foreach (string cc in CarbonCopy)
            {
                mailMessage.CC.Add(cc);
            }

            foreach (string bcc in BlindCarbonCopy)
            {
                mailMessage.Bcc.Add(bcc);
            }

            // The message is queued only after every recipient was added without error.
            EmailMessages.Add(mailMessage);

            CurrentEmailMessage = mailMessage;

            return EmailMessages.Count;

        }

        //-----------------------------------------------------------------------
        private void AddEmailAttachment(string FileName)
        {

            // An attachment cannot be added before any message exists. This exception reaches the
            // caller as false through SetError.
            if (CurrentEmailMessage == null)
            {
                throw new Exception("Det finns inget meddelande!");
            }

            // The file is read fully into memory here, so it only needs to exist now and not at
            // send time.
            MemoryStream ms = new MemoryStream(File.ReadAllBytes(FileName));
            Attachment attachment = new Attachment(ms, Path.GetFileName(FileName));
            CurrentEmailMessage.Attachments.Add(attachment);
        }

        //-----------------------------------------------------------------------
        private void AddEmailAttachment(string FileName, byte[] FileData)
        {

            if (CurrentEmailMessage == null)
            {
                throw new Exception("Det finns inget meddelande!");
            }

            // MemoryStream uses the caller's array directly, so changing it before sending changes
            // the attachment.
            MemoryStream ms = new MemoryStream(FileData);
            Attachment attachment = new Attachment(ms, Path.GetFileName(FileName));
            CurrentEmailMessage.Attachments.Add(attachment);

        }

        //-----------------------------------------------------------------------
        private string GetEmailErrorMessage(int FailedId)
        {
            string ErrorMessage;
            // An unknown id, or an id that did not fail in the last run, gives an empty string, as
            // does a stored null message.
            return Errors.TryGetValue(FailedId, out ErrorMessage) ? ErrorMessage ?? "" : "";
        }

        #endregion Private Functions

        #region IEmailBatch Members

        //-----------------------------------------------------------------------
        public bool Send(ref int[] FailedIds)
        {
            try
            {
                // Null means no limit, so every queued message is sent through a single SMTP
                // session.
                FailedIds = SendEmailMessages(null);
                // FailedIds was already assigned before this exception, so the caller receives the
                // failed ids together with the false result.
                if (FailedIds.Length > 0)
                {
                    throw new Exception("Ett eller flera av meddelandena kunde inte skickas!");
                }
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool SendWithLimit(int MaxMessagesPerSession, ref int[] FailedIds)
        {
            try
            {
                // The limit is passed as given. Values below 1 become no limit inside
                // SendEmailMessages.
                FailedIds = SendEmailMessages(MaxMessagesPerSession);
                if (FailedIds.Length > 0)
                {
                    throw new Exception("Ett eller flera av meddelandena kunde inte skickas!");
                }
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool AddSimpleMessage(string From, string To, string Subject, string Message, bool MessageAsHtml, ref int Id)
        {
            try
            {
                // Id is set only when the message was built and queued. On failure it keeps the
                // value the caller passed in.
                Id = AddEmailMessage(From, To, Subject, Message, MessageAsHtml);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool AddAdvancedMessage(string From, ref string[] To, ref string[] CarbonCopy, ref string[] BlindCarbonCopy, string Subject, string Message, bool MessageAsHtml, ref int Id)
        {
            try
            {
                // Like AddSimpleMessage, a failure leaves Id unchanged and adds nothing to the
                // batch.
                Id = AddEmailMessage(From, To, CarbonCopy, BlindCarbonCopy, Subject, Message, MessageAsHtml);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool AddAttachmentFromFile(string FileName)
        {
            try
            {
                // Goes to the most recently added message. With no message added yet, this returns
                // false.
                AddEmailAttachment(FileName);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool AddAttachmentFromFileData(string FileName, ref byte[] FileData)
        {
            try
            {
                AddEmailAttachment(FileName, FileData);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public string GetErrorMessage(int FailedId)
        {
            try
            {
                // The ids are the ones returned by the last Send or SendWithLimit.
                return GetEmailErrorMessage(FailedId);
            }
            catch (Exception e)
            {
                SetError(e);
                return "";
            }

        }

        #endregion IEmailBatch Members

    }
}
