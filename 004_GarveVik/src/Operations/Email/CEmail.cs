/*
 * Sends mail over SMTP. The SMTP settings and a queue of attachments are kept in fields.
 * SendSimple or SendAdvanced builds one MailMessage, adds every queued attachment, sends it
 * through a new SmtpClient and then empties the queue. So attachments must be added before the
 * send call they belong to, and they go with whichever send comes next. Each public IEmail member
 * catches exceptions, passes them to SetError and returns false or null instead of throwing.
 * CreateBatch gives this object to a CEmailBatch, which reads the same SMTP settings through the
 * IEmail properties.
 */
using System;
using System.Runtime.InteropServices;
using BELRATIA.Exceptions;
using System.Collections.Generic;
using System.Net.Mail;
using System.IO;
using System.Net;

namespace GarveVik.Operations.Email
{
    /// <summary>
    /// ClassInterfaceType.None gives COM clients no generated class interface, so they reach this
    /// object only through the interfaces it implements, such as IEmail.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)
    ]
    internal class CEmail : COperation, IEmail
    {

        #region Private Fields

        //-----------------------------------------------------------------------
        private string _SmtpHost = "";
        private string _SmtpDomain = "";
        private string _SmtpUserName = "";
        private string _SmtpPassword = "";
        private bool _EnableSSL;
        /// <summary>
        /// A value of 0 or below means no port is passed to SmtpClient, so the library's default
        /// port is used.
        /// </summary>
        private int _SmtpPort;
        private bool _UseDefaultCredentials;

        //-----------------------------------------------------------------------
        private List<Attachment> Attachments;

        #endregion Private Fields

        #region Private Functions

        internal CEmail(COperator Operator) : base(Operator)
        {
            // The queue starts empty, so a send with no attachments added goes out without any.
            Attachments = new List<Attachment>();
        }

        //-----------------------------------------------------------------------
        public void ClearAllEmailAttachments()
        {
            // Removes the queued attachments so the next send goes out without them.
            Attachments.Clear();
        }

        //-----------------------------------------------------------------------
        public void AddEmailAttachment(string FileName)
        {

            // The whole file is read into memory now, so the file can change or be removed before
            // the send without affecting the attachment. A missing file throws here.
            MemoryStream ms = new MemoryStream(File.ReadAllBytes(FileName));
            // The attachment is named after the file part of the path only, so "reports\q1.pdf" is
            // attached as "q1.pdf".
            Attachment attachment = new Attachment(ms, Path.GetFileName(FileName));
            Attachments.Add(attachment);
        }

        //-----------------------------------------------------------------------
        public void AddEmailAttachment(string FileName, byte[] FileData)
        {

            // MemoryStream wraps the given array without copying it, so later changes to that
            // array show up in the mail.
            MemoryStream ms = new MemoryStream(FileData);
            Attachment attachment = new Attachment(ms, Path.GetFileName(FileName));
            Attachments.Add(attachment);

        }

        //-----------------------------------------------------------------------
        private void SendEmail(string From, string To, string Subject, string Message, bool MessageAsHtml)
        {

            // A new client is made for each send and disposed in the finally block below. When
            // _SmtpPort is 0 or below, only the host is passed.
            SmtpClient smtpClient = _SmtpPort > 0 ? new SmtpClient(_SmtpHost, _SmtpPort) : new SmtpClient(_SmtpHost);

            // Explicit credentials are set only when at least one of domain, user name or password
            // is non-empty. When all three are empty, Credentials is left unset.
            if (!string.IsNullOrEmpty(_SmtpDomain) || !string.IsNullOrEmpty(_SmtpUserName) || !string.IsNullOrEmpty(_SmtpPassword))
            {
                // The three-argument NetworkCredential is used only when a domain is given. For
                // example, user "u" with domain "d" gives a credential with domain "d", and
                // without a domain the two-argument form is used.
                smtpClient.Credentials = !string.IsNullOrEmpty(_SmtpDomain) ? new NetworkCredential(_SmtpUserName, _SmtpPassword, _SmtpDomain) : new NetworkCredential(_SmtpUserName, _SmtpPassword);
            }

            // This runs after Credentials is set. With this flag on, the client is told to use the
            // default credentials even when explicit ones were set above.
            if (_UseDefaultCredentials)
            {
                smtpClient.UseDefaultCredentials = true;
            }

            smtpClient.EnableSsl = _EnableSSL;

            // This MailMessage constructor takes From and To as address strings, so an invalid
            // address throws here, before anything is sent.
            MailMessage mailMessage = new MailMessage(From, To, Subject, Message);
            mailMessage.IsBodyHtml = MessageAsHtml;

            // The same Attachment objects in the queue are added to the message. They are not
            // copies.
            foreach (Attachment attachment in Attachments)
            {
                mailMessage.Attachments.Add(attachment);
            }


            // The client is disposed whether or not Send throws. A failure then passes to the
            // caller, skipping the clearing of the queue below.
            try
            {
                smtpClient.Send(mailMessage);
            }
            finally
            {
                smtpClient.Dispose();
            }

            // The queue is cleared before the message is disposed, so the queue holds no
            // attachments from a disposed message.
            Attachments.Clear();
            mailMessage.Dispose();

        }

        //-----------------------------------------------------------------------
        private void SendEmail(string From, string[] To, string[] CarbonCopy, string[] BlindCarbonCopy, string Subject, string Message, bool MessageAsHtml)
        {

            // Client setup matches the single-recipient overload: port, optional credentials, the
            // default-credentials flag and SSL.
            SmtpClient smtpClient = _SmtpPort > 0 ? new SmtpClient(_SmtpHost, _SmtpPort) : new SmtpClient(_SmtpHost);

            if (!string.IsNullOrEmpty(_SmtpDomain) || !string.IsNullOrEmpty(_SmtpUserName) || !string.IsNullOrEmpty(_SmtpPassword))
            {
                smtpClient.Credentials = !string.IsNullOrEmpty(_SmtpDomain) ? new NetworkCredential(_SmtpUserName, _SmtpPassword, _SmtpDomain) : new NetworkCredential(_SmtpUserName, _SmtpPassword);
            }

            if (_UseDefaultCredentials)
            {
                smtpClient.UseDefaultCredentials = true;
            }

            smtpClient.EnableSsl = _EnableSSL;

            // The parameterless constructor is used so that recipients can be added one at a time
            // from the arrays below.
            MailMessage mailMessage = new MailMessage();

            mailMessage.From = new MailAddress(From);
            mailMessage.Subject = Subject;
            mailMessage.Body = Message;
            mailMessage.IsBodyHtml = MessageAsHtml;

            // Every entry of To, CarbonCopy and BlindCarbonCopy is added. An empty array adds no
            // one, and a null array throws before sending, which SendAdvanced reports through
            // SetError.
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

            foreach (Attachment attachment in Attachments)
            {
                mailMessage.Attachments.Add(attachment);
            }


            // As in the other overload, the client is always disposed, and the queue is kept if
            // Send fails.
            try
            {
                smtpClient.Send(mailMessage);
            }
            finally
            {
                smtpClient.Dispose();
            }

            Attachments.Clear();
            mailMessage.Dispose();

        }

        #endregion Private Functions

        #region IEmail Members

        //-----------------------------------------------------------------------
        public IEmailBatch CreateBatch()
        {
            // The batch gets this object, not a copy of its settings, so it uses the SMTP values
            // in effect when the batch sends.
            try
            {
                return new CEmailBatch(Operator, this);
            }
            catch (Exception e)
            {
                SetError(e);
                return null;
            }

        }

        //-----------------------------------------------------------------------
        public bool ClearAllAttachments()
        {
            // As with the other IEmail members, any exception is passed to SetError and turned
            // into a false result.
            try
            {
                ClearAllEmailAttachments();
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
                // A missing or unreadable file makes this return false, and nothing is queued.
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
                // The array passed by ref is wrapped directly, so the caller's buffer becomes the
                // attachment content.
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
        public bool SendSimple(string From, string To, string Subject, string Message, bool MessageAsHtml)
        {
            try
            {
                // Returns true only after the server accepted the message, and the attachment
                // queue is empty by then.
                SendEmail(From, To, Subject, Message, MessageAsHtml);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        //-----------------------------------------------------------------------
        public bool SendAdvanced(string From, ref string[] To, ref string[] CarbonCopy, ref string[] BlindCarbonCopy, string Subject, string Message, bool MessageAsHtml)
        {
            try
            {
                // The recipient arrays come in by ref and are only read. Nothing is written back
                // to them.
                SendEmail(From, To, CarbonCopy, BlindCarbonCopy, Subject, Message, MessageAsHtml);
                return true;
            }
            catch (Exception e)
            {
                SetError(e);
                return false;
            }

        }

        #endregion IEmail Members

        #region Properties

        //-----------------------------------------------------------------------
        public bool EnableSSL
        {
            get { return _EnableSSL; }

            set
            {
                // This is read each time a client is set up, so it affects only sends that happen
                // after it is set.
                _EnableSSL = value;
            }

        }

        public string SmtpHost
        {
            get { return _SmtpHost; }

            set
            {
                // Null becomes an empty string. An empty host is stored as is and only fails when
                // a send is tried.
                _SmtpHost = value ?? "";
            }

        }

        public int SmtpPort
        {
            get { return _SmtpPort; }

            set
            {
                // Stored without a check. Values of 0 or below select the host-only SmtpClient
                // constructor when sending.
                _SmtpPort = value;
            }

        }

        public string SmtpDomain
        {
            get { return _SmtpDomain; }

            set
            {
                _SmtpDomain = value ?? "";
            }

        }

        public string SmtpUserName
        {
            get { return _SmtpUserName; }

            set
            {
                _SmtpUserName = value ?? "";
            }

        }

        public string SmtpPassword
        {
            get { return _SmtpPassword; }

            set
            {
                _SmtpPassword = value ?? "";
            }

        }

        public bool UseDefaultCredentials
        {
            get { return _UseDefaultCredentials; }

            set
            {
                // When true, the send code turns on default credentials after any explicit
                // credentials are set.
                _UseDefaultCredentials = value;
            }

        }

        #endregion Properties

    }

}
