/*
 * Drives report output end to end. A DALROTIXReportExpress prints a hand-built order dataset
 * either straight to files or as a mail message. A DALROTIXReportEdit window in forms mode makes,
 * deletes and edits layouts, and a later print uses the edited one. Output is checked by reading
 * the files that appear under the company folder: Printed for direct prints and Outbox for mail.
 * The window tests call private button handlers through reflection and answer modal windows with a
 * Windows Forms timer that waits for a given caption, because ShowDialog blocks the test until the
 * window closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DALROTIX;
using DALROTIX.Quick;
using Xunit;

namespace Tests
{
    public class ReportTests
    {
        [Fact]
        public void DirectPrintLandsInThePrintFolderOncePerCopy()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                DALROTIXReportExpress report = new DALROTIXReportExpress(parm.Prefix, TalvoRoParm.DefaultFormName, parm, new rptOrder());
                // GetCompanyInfo loads the company details from the session, and the printed text
                // is expected to contain the company name.
                report.GetCompanyInfo(parm.CurrentSession);
                report.NumberOfCopies = 3;

                // Direct printing writes one file per copy, so three copies give three files with
                // the same text.
                report.Print(Invoice(), enReportPrint.Direct);

                string[] copies = Directory.GetFiles(Path.Combine(company.Folder, "Printed"));
                Assert.Equal(3, copies.Length);
                foreach (string copy in copies)
                {
                    string text = File.ReadAllText(copy);
                    Assert.StartsWith("Invoice 1001", text);
                    Assert.Contains("Sample Flower Wholesale", text);
                    Assert.Contains("CustomerFullName: Rose Garden Shop", text);
                    // The numbers are formatted with the current culture before matching, so the
                    // test still holds where the decimal separator is not a point. Here 10.00 is
                    // the Tulips quantity column.
                    Assert.Matches(@"Tulips\s+\| Fresh tulips\s+\| " + Regex.Escape(10.0.ToString("0.00")), text);
                    // 30.00 is the Roses line amount, 15 × 2.0, taken from its TextAmount.
                    Assert.Contains(string.Format("{0:$0.00}", 30.0), text);
                    // 45.9 is the subtotal 42.5 (12.5 + 30.0) plus 3.4 tax.
                    Assert.Contains("AmountTotal: " + 45.9.ToString("0.00"), text);
                }
            }
        }

        [Fact]
        public void LayoutMadeAndChangedInFormsModeIsListedAndPrintsNext()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                DALROTIXReportExpress standard = new DALROTIXReportExpress(parm.Prefix, "Standard", parm, new rptOrder());
                using (DALROTIXReportEdit forms = new DALROTIXReportEdit(parm.Prefix, enReportPrint.Forms, new dtaOrder(), parm, standard))
                {
                    foreach (string name in new[] { "Pick Sheet", "Spare" })
                    {
                        Find(forms, "txtName").Text = name;
                        // Each btnNew_Click creates a layout named by the current text of txtName.
                        Click(forms, "btnNew_Click");
                    }
                    // The later list holds only Pick Sheet, so this delete is expected to remove
                    // Spare, the layout made last.
                    Click(forms, "btnDelete_Click");
                    ((ListBox)Find(forms, "lstLayouts")).SelectedItem = "Pick Sheet";
                    // The timer waits for the Report Designer window that btnEdit_Click opens
                    // modally. It sets a title in which [RefNumber] is a field, and one detail
                    // field per line, then presses OK so that the window closes and Click returns.
                    using (WhenShown("Report Designer", designer =>
                    {
                        Find(designer, "txtTitle").Text = "PICK [RefNumber]";
                        Find(designer, "txtDetail").Text = "ItemRef\r\nQuantity";
                        ((Button)Find(designer, "btnOK")).PerformClick();
                    }))
                    {
                        Click(forms, "btnEdit_Click");
                    }
                }
                string[] names;
                // List gives the saved layouts by name, and Standard itself is not among them.
                standard.List(out names);
                Assert.Equal(new[] { "Pick Sheet" }, names);

                // The second timer closes the window captioned Print Pick, the title set below, so
                // that ShowDialog returns.
                using (DALROTIXReportEdit print = new DALROTIXReportEdit(parm.Prefix, enReportPrint.AutomaticShowParm, Invoice(), parm, standard))
                using (WhenShown("Print Pick", window => window.Close()))
                {
                    print.GetCompanyInfo(parm.CurrentSession);
                    // DefaultReport selects the new layout, and Action Direct sends the output to
                    // the Printed folder.
                    print.DefaultReport = "Pick Sheet";
                    print.Action = "Direct";
                    print.Title = "Print Pick";
                    print.ShowDialog();
                }
                string text = File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Printed")).Single());
                // The title shows [RefNumber] filled with 1001, and only the two detail fields
                // print, so nothing from the TextAmount field appears.
                Assert.StartsWith("PICK 1001", text);
                Assert.Contains("Roses", text);
                Assert.DoesNotContain("TextAmount", text);
            }
        }

        [Fact]
        public void OrderSentByMapiIsInTheOutboxWithItsAttachment()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                DALROTIXReportExpress report = new DALROTIXReportExpress(parm.Prefix, TalvoRoParm.DefaultFormName, parm, new rptOrder());
                email message = new email();
                message.AttachmentName = "Order.pdf";
                message.FromAddress = "orders@sample.test";
                message.FromName = "Orders Desk";
                message.ToAddress = "buyer@rosegarden.test";
                message.Subject = "Your invoice 1001";
                message.Body = "Thank you for your order.";
                report.emailMapi = message;

                report.Print(Invoice(), enReportPrint.Email);

                // Mail output creates no Printed folder; the message is written as a single file
                // in Outbox.
                Assert.False(Directory.Exists(Path.Combine(company.Folder, "Printed")));
                string sent = File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Outbox")).Single());
                Assert.Contains("To: buyer@rosegarden.test", sent);
                Assert.Contains("Subject: Your invoice 1001", sent);
                // The capture takes the base64 body of the Order.pdf part up to the next dash,
                // which begins the MIME boundary and never appears in base64 text.
                Match attachment = Regex.Match(sent, "filename=\"Order.pdf\"\r\nContent-Transfer-Encoding: base64\r\n\r\n([^-]+)");
                // Decoding the attachment as UTF-8 must show the customer name, which shows that
                // the report content was attached.
                Assert.Contains("Rose Garden Shop", Encoding.UTF8.GetString(Convert.FromBase64String(attachment.Groups[1].Value)));
            }
        }

        /// <summary>An invoice with two lines, filled as OrderPrint.AddOrder fills it.</summary>
        private static dtaOrder Invoice()
        {
            dtaOrder data = new dtaOrder();
            dtaOrder.OrderDataRow order = data.OrderData.NewOrderDataRow();
            // OrderID ties the order row to its detail rows, and AddLine gives them the same
            // value.
            order.OrderID = "TX-1001";
            order.OrderType = "Invoice";
            order.RefNumber = "1001";
            order.CustomerFullName = "Rose Garden Shop";
            order.TransDate = new DateTime(2024, 5, 6);
            // 42.5 is the sum of the two line amounts: 12.5 for Tulips (10 × 1.25) and 30.0 for
            // Roses (15 × 2.0). Adding 3.4 tax gives 45.9.
            order.Subtotal = 42.5;
            order.SalesTaxTotal = 3.4;
            order.AmountTotal = 45.9;
            data.OrderData.Rows.Add(order);
            AddLine(data, 1, "Tulips", "Fresh tulips", 10, 1.25);
            AddLine(data, 2, "Roses", "Red roses", 15, 2.0);
            return data;
        }

        private static void AddLine(dtaOrder data, int index, string item, string description, double quantity, double rate)
        {
            dtaOrder.DetailDataRow line = data.DetailData.NewDetailDataRow();
            line.DetailIndex = index;
            line.OrderID = "TX-1001";
            line.ItemRef = item;
            line.Description = description;
            line.Quantity = quantity;
            line.Rate = rate;
            line.Amount = quantity * rate;
            // The three-section format prints positive and negative rates with two decimals and
            // leaves a zero rate blank, so 1.25 prints as 1.25.
            line.TextRate = string.Format("{0:#.00;-#.00;\"\"}", line.Rate);
            // Amounts get a literal dollar sign and two decimals, so 30.0 becomes $30.00.
            line.TextAmount = string.Format("{0:$0.00}", line.Amount);
            data.DetailData.Rows.Add(line);
        }

        private static Control Find(Form form, string name)
        {
            // The search also looks inside nested containers, and Single fails the test at once if
            // the name is missing or appears twice.
            return form.Controls.Find(name, true).Single();
        }

        private static void Click(Form form, string handler)
        {
            // Handlers are private instance methods called through reflection with a null sender,
            // so a handler that reads its sender gets null.
            form.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
        }

        /// <summary>A timer that acts on the window of that caption once it is open.</summary>
        private static Timer WhenShown(string caption, Action<Form> act)
        {
            // A Windows Forms timer ticks on the UI message loop, which keeps running inside a
            // modal ShowDialog. That lets the action reach a window opened by the code under test.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                Form window = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Text == caption);
                if (window != null)
                {
                    // Stopping the timer before the action keeps the action from running twice for
                    // the same window.
                    timer.Stop();
                    act(window);
                }
            };
            timer.Start();
            // The caller disposes the timer with using, which also ends it if the window never
            // opens.
            return timer;
        }
    }
}
