using System;
using System.IO;
using System.Text;
using Tests;
using GarveVik;
using Xunit;

namespace GarveVikTests
{
    public class EmailTests : IClassFixture<CSmtpServer>
    {
        private readonly CSmtpServer Smtp;
        /// <summary>
        /// With DisplayErrorMessage off, a failure shows up only in Operator.ErrorMessage, which
        /// the asserts read.
        /// </summary>
        private readonly COperator Operator = new COperator { DisplayErrorMessage = false };

        public EmailTests(CSmtpServer Smtp)
        {
            this.Smtp = Smtp;
            // Points the client at the fixture's loopback port, which is chosen when the fixture
            // starts.
            Operator.Email.SmtpHost = "127.0.0.1";
            Operator.Email.SmtpPort = Smtp.Port;
        }

        /// <summary>
        /// E-mail: an HTML message to, cc and bcc with an attachment from a file and one from data,
        /// then a plain one: the queued attachments went with the first send only.
        /// </summary>
        [Fact]
        public void SendsAdvancedAndSimpleMailWithAttachments()
        {
            string File = Path.Combine(Path.GetTempPath(), "bilaga.txt");
            System.IO.File.WriteAllText(File, "från fil");
            byte[] Data = Encoding.UTF8.GetBytes("från data");
            string[] To = { "bo@example.com", "cy@example.com" }, Cc = { "dan@example.com" }, Bcc = { "eva@example.com" };

            Assert.True(Operator.Email.AddAttachmentFromFile(File));
            // Only the last part of the given path names the attachment: "/x/data.txt" is expected
            // as name=data.txt.
            Assert.True(Operator.Email.AddAttachmentFromFileData("/x/data.txt", ref Data));
            Assert.True(Operator.Email.SendAdvanced("anna@example.com", ref To, ref Cc, ref Bcc, "Rapport", "<b>Hej</b>", true), Operator.ErrorMessage);
            Assert.True(Operator.Email.SendSimple("anna@example.com", "bo@example.com", "Kvitto", "Hej", false), Operator.ErrorMessage);

            string Advanced = Smtp.Message("Rapport");
            Assert.Contains("To: bo@example.com, cy@example.com\n", Advanced);
            Assert.Contains("Cc: dan@example.com\n", Advanced);
            Assert.DoesNotContain("Bcc:", Advanced);
            // Bcc leaves no header, yet eva must still be among the recipients in X-RcptTo.
            Assert.Contains("X-RcptTo: bo@example.com, cy@example.com, dan@example.com, eva@example.com\n", Advanced);
            Assert.Contains("text/html", Advanced);
            Assert.Contains("name=bilaga.txt", Advanced);
            Assert.Contains("name=data.txt", Advanced);
            // The plain send must carry no attachment, since the first send used up both queued
            // ones.
            string Simple = Smtp.Message("Kvitto");
            Assert.Contains("text/plain", Simple);
            Assert.DoesNotContain("attachment", Simple);
        }

        /// <summary>
        /// A batch sends every message, in sessions of at most the limit; a message with no recipient
        /// fails alone: its Id comes back with its reason, the call returns false.
        /// </summary>
        [Fact]
        public void BatchSendsEveryMessageAndReportsTheOneThatFails()
        {
            var Batch = Operator.Email.CreateBatch();
            int Id = 0;
            int[] FailedIds = null;
            string[] None = new string[0], To = { "bo@example.com" };
            byte[] Data = Encoding.UTF8.GetBytes("rad 1");

            // Id is passed by ref and set to the new message's id; after the second add it is 2,
            // so ids count from 1 in the order messages are added.
            Assert.True(Batch.AddSimpleMessage("anna@example.com", "bo@example.com", "Batch 1", "<i>Ett</i>", true, ref Id));
            Assert.True(Batch.AddAttachmentFromFileData("rader.csv", ref Data));
            // No recipients at all, so this message, id 2, is the one meant to fail.
            Assert.True(Batch.AddAdvancedMessage("anna@example.com", ref None, ref None, ref None, "Batch 2", "Två", false, ref Id));
            Assert.Equal(2, Id);
            Assert.True(Batch.AddAdvancedMessage("anna@example.com", ref To, ref None, ref None, "Batch 3", "Tre", false, ref Id));

            // Three messages with a limit of 2 need two sessions; the result is false because
            // message 2 failed, while messages 1 and 3 are still sent.
            Assert.False(Batch.SendWithLimit(2, ref FailedIds));
            Assert.Equal(new[] { 2 }, FailedIds);
            Assert.NotEqual("", Batch.GetErrorMessage(2));
            Assert.Equal("", Batch.GetErrorMessage(1));
            Assert.StartsWith("Ett eller flera av meddelandena kunde inte skickas!", Operator.ErrorMessage);
            Assert.Contains("name=rader.csv", Smtp.Message("Batch 1"));
            Assert.DoesNotContain("attachment", Smtp.Message("Batch 3"));
        }

        /// <summary>
        /// A batch attachment needs a message; a missing file fails when added; a failed send keeps the
        /// queued attachments for the next one.
        /// </summary>
        [Fact]
        public void AttachmentErrorsAndAFailedSendKeepingTheAttachments()
        {
            byte[] Data = Encoding.UTF8.GetBytes("kvar");

            // A new batch has no message yet, so an attachment has nothing to join.
            Assert.False(Operator.Email.CreateBatch().AddAttachmentFromFile("/etc/hostname"));
            Assert.StartsWith("Det finns inget meddelande!", Operator.ErrorMessage);
            Assert.False(Operator.Email.AddAttachmentFromFile("/no/such/file.pdf"));
            Assert.Contains("/no/such/file.pdf", Operator.ErrorMessage);

            Assert.True(Operator.Email.AddAttachmentFromFileData("kvar.txt", ref Data));
            // The bad sender address fails the send, but kvar.txt stays queued and goes out with
            // the next send.
            Assert.False(Operator.Email.SendSimple("inte en adress", "bo@example.com", "Fel", "", false));
            Assert.True(Operator.Email.SendSimple("anna@example.com", "bo@example.com", "Efter fel", "", false), Operator.ErrorMessage);
            Assert.Contains("name=kvar.txt", Smtp.Message("Efter fel"));
        }
    }
}
