/*
 * Runs the BgMax match and import dialogs end to end against the shared fixture database. CUser
 * scripts each form while the operator's Show call blocks in its modal loop. After the dialogs
 * close, the tests query the database for what was booked: the journal, the order, payment rows
 * and account rows, invoice paid amounts and statuses, and the remembered import file in
 * regSettings. The steps must be queued in the order the forms open, because CUser runs them one
 * after another on the newest matching form.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tests;
using Xunit;
using static Tests.CUser;

namespace GarveVikTests
{
    /// <summary>
    /// The BgMax match and import dialogs, driven as a user drives them: each step waits on the
    /// UI thread for its form to open, then fills fields and presses buttons.
    /// </summary>
    public class BgMaxDialogTests : IClassFixture<CMeldabexDatabase>
    {
        private readonly CMeldabexDatabase Database;

        public BgMaxDialogTests(CMeldabexDatabase Database) { this.Database = Database; }

        #region Helpers

        /// <summary>Raises a control's event through the form's own handler (Leave, ItemActivate), as Windows would.</summary>
        private static void Raise(Form Form, string Handler)
        {
            // Setting Text or Selected in code does not raise Leave or ItemActivate, so the form's
            // private handler is invoked by name, with the form as sender.
            Form.GetType().GetMethod(Handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { Form, EventArgs.Empty });
        }
        private static ListView Invoices(Form Form) { return Get<ListView>(Form, "ListViewInvoices"); }
        /// <summary>
        /// Single fails the step if the list lacks the invoice number or shows it twice.
        /// </summary>
        private static ListViewItem Invoice(Form Form, int Nr) { return Invoices(Form).Items.Cast<ListViewItem>().Single(Item => Item.Text == Nr.ToString()); }

        #endregion

        /// <summary>Company 1 with its payment accounts and two open invoices (dates as datetimes, as LINQ compares them).</summary>
        private void Arrange()
        {
            // The fixture's database outlives each test, so company 1 and its data are added only
            // once per class.
            if (Database.Scalar("SELECT tfID FROM regEgnaUppgifter WHERE tfID = 1") != null) return;
            Database.Company(1, "555-5555");
            // Account 1510 is not a payment account; 1910 and 1930 are.
            foreach (var Account in new[] { Tuple.Create(1510, "Kundfordringar", 0), Tuple.Create(1910, "Kassa", 1), Tuple.Create(1930, "Bank", 1) })
                Database.Scalar("INSERT INTO regKontoplan (tfKontoNr, tfFtgID, tfBeskrivning, tfBetalkonto, tfVisible) VALUES (@p0, 1, @p1, @p2, 1)", Account.Item1, Account.Item2, Account.Item3);
            Database.Invoice(1, 1001, 1000m, 0m);
            // 1002 has 100 paid of 500, leaving 350 open, which the match test books as 300 plus
            // 50.
            Database.Invoice(1, 1002, 500m, 100m);
            // No WHERE clause, so every invoice gets these dates.
            Database.Scalar("UPDATE Faktura SET tfFakturadatum = @p0, tfFörfallodatum = @p1", new DateTime(2026, 1, 2), new DateTime(2026, 2, 1));
        }

        /// <summary>
        /// The journal number the next booking should get: one above the company's highest, or 101
        /// when the query returns null.
        /// </summary>
        private int NextJournal() { return Convert.ToInt32(Database.Scalar("SELECT MAX(tfInbetalningsjournalnr) FROM Inbetalningsjournal WHERE tfFtgID = 1") ?? 100) + 1; }

        /// <summary>
        /// The column name is concatenated into the query; only the invoice number is a parameter.
        /// </summary>
        private object Invoice(int Nr, string Column) { return Database.Scalar("SELECT " + Column + " FROM Faktura WHERE tfFtgID = 1 AND tfFakturaNr = @p0", Nr); }

        /// <summary>
        /// Matching by hand: the account is chosen in the accounts dialog, 1001 is checked (its whole
        /// remainder on that account), 1002's payment is split in the invoice dialog (part payment);
        /// save books a journal with order, rows and account rows and marks 1001 paid, 1002 unpaid.
        /// </summary>
        [Fact]
        public void MatchDialogBooksTheCheckedInvoices()
        {
            Arrange();
            int Next = NextJournal();
            var Operator = Database.Operator();
            using (var User = new CUser()
                .On("CBgMaxMatcher", Form => {
                    // Both open invoices are listed, in number order.
                    Assert.Equal(new[] { "1001", "1002" }, Invoices(Form).Items.Cast<ListViewItem>().Select(Item => Item.Text));
                    Click(Form, "ButtonAccount");
                })
                .On("CAccounts", Form => {
                    // The filter narrows the account list so that its first item is 1910.
                    Get<TextBox>(Form, "TextBoxFilter").Text = "1900-1920";
                    Click(Form, "ButtonSearch");
                    Get<ListView>(Form, "ListViewAccounts").Items[0].Selected = true;
                    Click(Form, "ButtonOk");
                })
                .On("CBgMaxMatcher", Form => {
                    // Back in the matcher, the chosen account shows as number and description.
                    Assert.Equal("1910 - Kassa", Get<ComboBox>(Form, "ComboBoxAccount").Text);
                    // Checking 1001 takes its whole remainder, 1000, onto 1910.
                    Invoice(Form, 1001).Checked = true;
                    Invoice(Form, 1002).Selected = true;
                    // Activating 1002 opens its invoice dialog, which is the next step.
                    Raise(Form, "ListViewInvoices_ItemActivate");
                })
                .On("CBgMaxInvoice", Form => {
                    // The first payment row is changed to 300 and a second row of 50 is added on
                    // 1930, which splits 1002's payment.
                    Get<ListView>(Form, "ListViewPayments").Items[0].Selected = true;
                    Get<TextBox>(Form, "TextBoxAmount").Text = "300";
                    Click(Form, "ButtonChange");
                    Get<TextBox>(Form, "TextBoxAmount").Text = "50";
                    Get<TextBox>(Form, "TextBoxAccount").Text = "1930";
                    Click(Form, "ButtonAdd");
                    Click(Form, "ButtonOk");
                })
                .On("CBgMaxMatcher", Form => {
                    // 1000 + 300 + 50 = 1350, the sum of the checked invoice and the split
                    // payments; the Leave handler then rechecks the total against them.
                    Get<TextBox>(Form, "TextBoxTotalAmount").Text = "1350";
                    Get<TextBox>(Form, "TextBoxNote").Text = "Kassa december";
                    Raise(Form, "TextBoxTotalAmount_Leave");
                    // Save asks for confirmation, which the last step answers with Yes.
                    Click(Form, "ButtonSave");
                })
                .Answer("Yes")) {
                Assert.True(Operator.BgMax.ShowMatchDialog(), Operator.ErrorMessage);
                User.Check();
            }

            Assert.False(Operator.BgMax.Cancelled);
            // AddedJournals reports the new journal's number.
            Assert.Equal(Next.ToString(), Operator.BgMax.AddedJournals);
            // The order is found by its journal, payment account and note.
            object Order = Database.Scalar("SELECT tfInbetalningsId FROM Inbetalningsorder WHERE tfFtgID = 1 AND tfInbetalningsjournalnr = @p0 AND tfBetalsättkonto = 1910 AND tfAnteckning = 'Kassa december'", Next);
            // Five account rows: two for 1001 and three for 1002.
            Assert.Equal(5, Convert.ToInt32(Database.Scalar("SELECT COUNT(*) FROM Inbetrader AS R INNER JOIN InbetKontoRad AS K ON K.tfInbetradId = R.tfInbetradId WHERE R.tfInbetalningsId = @p0", Order)));
            // 1510 carries the negative of each paid amount and the payment accounts carry the
            // positive parts: -1000 and +1000 for 1001; -350 against 300 on 1910 and 50 on 1930
            // for 1002.
            foreach (var Row in new[] { Tuple.Create(1001, 1510, -1000m), Tuple.Create(1001, 1910, 1000m), Tuple.Create(1002, 1510, -350m), Tuple.Create(1002, 1910, 300m), Tuple.Create(1002, 1930, 50m) })
                Assert.Equal(Row.Item3, Convert.ToDecimal(Database.Scalar("SELECT K.tfBelopp FROM Inbetrader AS R INNER JOIN InbetKontoRad AS K ON K.tfInbetradId = R.tfInbetradId WHERE R.tfInbetalningsId = @p0 AND R.tfFakturanr = @p1 AND K.tfKontoNr = @p2", Order, Row.Item1, Row.Item2)));
            // 1001 ends fully paid, with 1000 paid; the status is compared as a number.
            Assert.Equal(new object[] { true, 2, 1000m }, new[] { Invoice(1001, "tfSlutbetald"), Convert.ToInt32(Invoice(1001, "tfFakturastatus")), Convert.ToDecimal(Invoice(1001, "tfBetalt")) });
            // 1002's paid amount rises from 100 to 450, and it stays unpaid.
            Assert.Equal(new object[] { false, 3, 450m }, new[] { Invoice(1002, "tfSlutbetald"), Convert.ToInt32(Invoice(1002, "tfFakturastatus")), Convert.ToDecimal(Invoice(1002, "tfBetalt")) });
        }

        /// <summary>
        /// A total that differs from the checked invoices keeps Save disabled; Cancel then closes the
        /// dialog booking nothing, and the call says Cancelled.
        /// </summary>
        [Fact]
        public void MatchDialogCancelBooksNothing()
        {
            Arrange();
            var Operator = Database.Operator();
            object Journals = Database.Scalar("SELECT COUNT(*) FROM Inbetalningsjournal");
            using (var User = new CUser().On("CBgMaxMatcher", Form => {
                // Only 1001 is checked, so the invoices sum to 1000 while the total says 1.
                Invoices(Form).Items[0].Checked = true;
                Get<TextBox>(Form, "TextBoxTotalAmount").Text = "1";
                Raise(Form, "TextBoxTotalAmount_Leave");
                // A mismatched total leaves Save disabled.
                Assert.False(Get<Button>(Form, "ButtonSave").Enabled);
                Click(Form, "ButtonCancel");
            })) {
                // The call itself still succeeds; the cancellation shows only in Cancelled.
                Assert.True(Operator.BgMax.ShowMatchDialog(), Operator.ErrorMessage);
                User.Check();
            }
            Assert.True(Operator.BgMax.Cancelled);
            // No journal was added.
            Assert.Equal(Journals, Database.Scalar("SELECT COUNT(*) FROM Inbetalningsjournal"));
        }

        /// <summary>
        /// The import with its dialogs: the file chosen in the file dialog is imported and
        /// remembered (regSettings), the report shows the booking and prints as a preview; the next
        /// dialog opens on the remembered file, and cancelling it imports nothing.
        /// </summary>
        [Fact]
        public void ImportDialogImportsReportsAndRemembersTheFile()
        {
            Arrange();
            // A third open invoice, of 200, for the import file to pay.
            Database.Scalar("INSERT INTO Faktura (tfFakturaNr, tfFtgID, tfSummainkl, tfÖresutjämning, tfBetalt, tfFakturastatus, tfFakturajournalförd, tfInbetalningsjournalförd, tfSlutbetald, tfUtredning, tfAvtal, tfAutogiro, tfAntalFoljesedlar) VALUES (1003, 1, 200, 0, 0, 3, 0, 0, 0, 0, 0, 0, 0)");
            // A BgMax file with two payments, of 200 and 5.
            string Name = BgMaxTests.File("5555555", BgMaxTests.Payment("20", "100375", 200m, 1), BgMaxTests.Payment("20", "999975", 5m, 2));
            string Report = null;
            int Next = NextJournal();
            var Operator = Database.Operator();
            // With PrintPreview set, ButtonPrint opens a PrintPreviewDialog, which the steps
            // close.
            Operator.PrintPreview = true;
            // After the preview closes, the report is the newest open form again, so the last step
            // finds it and closes it.
            using (var User = new CUser()
                .Choose("Open", Name)
                .On("CBgMaxReport", Form => { Report = Form.Text + "\n" + Get<RichTextBox>(Form, "RichTextBoxReport").Text; Click(Form, "ButtonPrint"); })
                .On("PrintPreviewDialog", Form => Form.Close())
                .On("CBgMaxReport", Form => Click(Form, "ButtonClose"))) {
                Assert.True(Operator.BgMax.ShowImportDialog(true), Operator.ErrorMessage);
                User.Check();
            }
            // Only the 200 payment, which matched invoice 1003, shows a journal in the report.
            Assert.Equal(Next.ToString(), Operator.BgMax.AddedJournals);
            Assert.Equal("2", Operator.BgMax.NotFoundPayments);
            Assert.Contains("Företag 1\nFöljande betalningsjournaler skapades:\n\nBetalningsjournal #" + Next + " (200.00 kr)", Report);
            // The report total covers both payments: 200 + 5 = 205.
            Assert.Contains("Totalsumma: 205.00 kr\nTotalsumma (BgMax): 0.00 kr", Report);
            // The import paid 1003 in full.
            Assert.Equal(200m, Convert.ToDecimal(Invoice(1003, "tfBetalt")));
            // The chosen path is stored for company 1 under this key, and the second dialog reads
            // it back.
            Assert.Equal(Name, Database.Scalar("SELECT tfValue FROM regSettings WHERE tfFtg = 1 AND tfSection = 0 AND tfKey = 'StndÅterRapFilBG'"));

            string Shown = null;
            // The next open dialog is answered by reading its file name box and pressing Cancel.
            using (var User = new CUser().On(Form => Find<Button>(Form).Any(Button => Button.Text == "Open"), Form => { Shown = Find<ComboBox>(Form).First(Box => Box.DropDownStyle == ComboBoxStyle.DropDown).Text; Click(Form, "Cancel"); })) {
                Assert.True(Operator.BgMax.ShowImportDialog(true), Operator.ErrorMessage);
                User.Check();
            }
            Assert.True(Operator.BgMax.Cancelled);
            // The dialog showed the remembered file's name without its folder.
            Assert.Equal(Path.GetFileName(Name), Shown);
        }
    }
}
