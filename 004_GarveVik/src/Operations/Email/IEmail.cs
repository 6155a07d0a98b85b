/*
 * COM contract for sending mail over SMTP, with host, port, domain, credentials and SSL set on
 * IEmail. Single messages go out through SendSimple or SendAdvanced, with attachments managed on
 * IEmail itself. CreateBatch returns an IEmailBatch that queues messages, each given an Id through
 * ref, and whose send calls report the ids of failed messages.
 */
using System;
using System.Net.Mail;
using System.Runtime.InteropServices;

namespace GarveVik.Operations.Email
{
    [ComVisible(true)]
    public interface IEmail
    {
        IEmailBatch CreateBatch();

        Boolean EnableSSL { get; set; }
        String SmtpHost { get; set; }
        int SmtpPort { get; set; }
        String SmtpDomain { get; set; }
        String SmtpUserName { get; set; }
        String SmtpPassword { get; set; }
        Boolean UseDefaultCredentials { get; set; }

        Boolean ClearAllAttachments();
        Boolean AddAttachmentFromFile(String FileName);
        Boolean AddAttachmentFromFileData(String FileName, ref Byte[] FileData);
        Boolean SendSimple(String From, String To, String Subject, String Message, Boolean MessageAsHtml);
        /// <summary>
        /// To, CarbonCopy and BlindCarbonCopy take arrays of addresses, where SendSimple takes a
        /// single To string.
        /// </summary>
        Boolean SendAdvanced(String From, ref String[] To, ref String[] CarbonCopy, ref String[] BlindCarbonCopy, String Subject, String Message, Boolean MessageAsHtml);
    }

    [ComVisible(true)]
    public interface IEmailBatch
    {
        Boolean Send(ref int[] FailedIds);
        /// <summary>
        /// Takes a cap on messages per session in addition to the FailedIds output of Send.
        /// </summary>
        Boolean SendWithLimit(int MaxMessagesPerSession, ref int[] FailedIds);

        Boolean AddSimpleMessage(String From, String To, String Subject, String Message, Boolean MessageAsHtml, ref int Id);
        Boolean AddAdvancedMessage(String From, ref String[] To, ref String[] CarbonCopy, ref String[] BlindCarbonCopy, String Subject, String Message, Boolean MessageAsHtml, ref int Id);

        Boolean AddAttachmentFromFile(String FileName);
        Boolean AddAttachmentFromFileData(String FileName, ref Byte[] FileData);

        /// <summary>
        /// Takes an Id from FailedIds and returns that message's error text.
        /// </summary>
        String GetErrorMessage(int FailedId);
    }
}
