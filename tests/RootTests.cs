/*
 * Tests the main window. It covers how the window starts when the licence is refused or the
 * company file is gone, which menus MenuActivate shows for the company's switches, which windows
 * the menu handlers open, and how refresh and the symphony report read the company file. Because
 * the licence is refused here, BehindTheLicence places the company's parameters and list datasets
 * in the window's private fields through reflection before calling MenuActivate. Menu handlers are
 * private and are called through reflection with an empty ItemClickEventArgs. Any modal window
 * they open is caught and closed through Dialogs.Answer so that the calls return.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DALROTIX;
using DALROTIX.Quick;
using DevExpress.XtraBars;
using Xunit;

namespace Tests
{
    public class RootTests
    {
        /// <summary>
        /// These flags reach the private instance fields and methods of TalvoRoRoot that the tests
        /// read, set or call.
        /// </summary>
        private static readonly BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>The main window with what setupCompany builds behind the licence: the company's parameters and its lists.</summary>
        private static TalvoRoRoot BehindTheLicence(TalvoRoParm parm)
        {
            TalvoRoRoot root = new TalvoRoRoot(new string[0]);
            Session session = parm.CurrentSession;
            // The item dataset gets the custom field filter so that private custom fields come
            // with the items.
            DALROTIXDatasetItem items = new DALROTIXDatasetItem(parm, root, new Inventory(session), new NonInventory(session), new Service(session), new OtherCharge(session), new DALROTIX.Quick.Assembly(session));
            items.AddFilter(new Filter(new DALROTIXGuidCustom()));
            // Each key must be the exact name of a private field; if a field is renamed, GetField
            // returns null and the SetValue call throws.
            Dictionary<string, object> fields = new Dictionary<string, object>
            {
                { "companyParm", parm },
                { "companyCustomerData", new DALROTIXDatasetCustomer(parm, root) },
                { "companyVendorData", new DALROTIXDatasetVendor(parm, root) },
                { "companySalesRepData", new DALROTIXDatasetSalesRep(parm, root) },
                { "companySalesTaxData", new DALROTIXDatasetSalesTaxCode(parm, root) },
                { "companyItemData", items },
                { "companyCustomerMsgData", new DALROTIXDatasetCustomerMsg(parm, root) },
                { "companyShipMethodData", new DALROTIXDataSetShipMethod(parm, root) },
            };
            foreach (KeyValuePair<string, object> field in fields)
            {
                typeof(TalvoRoRoot).GetField(field.Key, Private).SetValue(root, field.Value);
            }
            UnitOfMeasure.GetUOMList();
            Call(root, "MenuActivate");
            return root;
        }

        private static void Call(TalvoRoRoot root, string method, params object[] arguments)
        {
            typeof(TalvoRoRoot).GetMethod(method, Private).Invoke(root, arguments);
        }

        private static void Click(TalvoRoRoot root, string handler)
        {
            // The root is passed as the sender, and the event carries no item.
            Call(root, handler, root, new ItemClickEventArgs(null));
        }

        private static BarItem MenuItem(TalvoRoRoot root, string name)
        {
            return (BarItem)typeof(TalvoRoRoot).GetField(name, Private).GetValue(root);
        }

        /// <summary>The type of the modal window that the handler opens, which is closed at once.</summary>
        private static string ModalOf(TalvoRoRoot root, string handler)
        {
            string opened = null;
            // The answer records the dialog's type name and caption separated by a space, then
            // closes the dialog so the handler returns. If no window appears, opened stays null.
            Dialogs.Answer(dialog => { opened = dialog.GetType().Name + " " + dialog.Text; dialog.Close(); });
            Click(root, handler);
            return opened;
        }

        [Fact]
        public void TheMainWindowOpensWithTheCompanyMenusOffWhenTheLicenceIsRefused()
        {
            using (Company company = new Company())
            using (TalvoRoRoot root = new TalvoRoRoot(new string[0]))
            {
                root.Show();
                // DoEvents processes pending messages, so the work triggered by showing the
                // window, such as the Shown event, runs before the asserts.
                Application.DoEvents();

                Assert.Contains("Sample Flower Wholesale", root.Text);
                foreach (string menu in new[] { "mnuInvoice", "mnuSalesOrder", "mnuEstimate", "mnuPreference", "mnuForms", "mnuQtyBreak" })
                {
                    // The menu name is passed as the assert message, so a failure names the menu
                    // that is still enabled.
                    Assert.False(MenuItem(root, menu).Enabled, menu);
                }
                // With the licence refused, the company parameters are never set.
                Assert.Null(typeof(TalvoRoRoot).GetField("companyParm", Private).GetValue(root));
            }
        }

        [Fact]
        public void WithNoCompanyFileTheMainWindowSaysSoOnceAndClosesCleanly()
        {
            using (Company company = new Company())
            {
                // The company file path comes from the TALVORO_COMPANY_FILE environment variable,
                // so deleting that file makes opening the company fail.
                File.Delete(Environment.GetEnvironmentVariable("TALVORO_COMPANY_FILE"));
                string message = null;
                List<Exception> errors = new List<Exception>();
                ThreadExceptionEventHandler unexpected = (sender, e) => errors.Add(e.Exception);
                // ThreadException collects exceptions thrown on the UI thread during DoEvents and
                // Close, so the test can require that there were none. The handler is removed
                // afterwards because the event is static.
                Application.ThreadException += unexpected;
                // The error dialog is expected to show its text in its only TextBox. Reading it
                // and closing the dialog lets start-up go on.
                Dialogs.Answer(dialog => { message = dialog.Controls.OfType<TextBox>().Single().Text; dialog.Close(); });
                using (TalvoRoRoot root = new TalvoRoRoot(new string[0]))
                {
                    root.Show();
                    Application.DoEvents();
                    root.Close();
                }
                Application.ThreadException -= unexpected;
                // If no dialog appears, message stays null and this assert fails.
                Assert.StartsWith("The accounting program did not allow access to the company file", message);
                Assert.Empty(errors);
            }
        }

        [Fact]
        public void MenuActivateShowsTheTablesAndReportsThatTheSwitchesTurnOn()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (TalvoRoRoot root = BehindTheLicence(parm))
                {
                    // With the switches as the company starts, both the Tables menu and the
                    // symphony report menu are hidden.
                    Assert.Equal(BarItemVisibility.Never, MenuItem(root, "mnuTables").Visibility);
                    Assert.Equal(BarItemVisibility.Never, MenuItem(root, "mnuReportSymphony").Visibility);

                    parm.customerSpecialPricing.Enabled = parm.GalbeVio.Enabled = true;
                    // MenuActivate is called again so it reads the changed switches. Special
                    // pricing on is enough to show Tables with its own entry, while the quantity
                    // break entry stays hidden, and GalbeVio shows the symphony report menu.
                    Call(root, "MenuActivate");
                    Assert.Equal(BarItemVisibility.Always, MenuItem(root, "mnuTables").Visibility);
                    Assert.Equal(BarItemVisibility.Always, MenuItem(root, "mnuCustomerSpecialPricing").Visibility);
                    Assert.Equal(BarItemVisibility.Never, MenuItem(root, "mnuQtyBreak").Visibility);
                    Assert.Equal(BarItemVisibility.Always, MenuItem(root, "mnuReportSymphony").Visibility);

                    parm.customerSpecialPricing.Enabled = false;
                    parm.quantityBreaks.Enabled = true;
                    // Swapping the two pricing switches swaps which Tables entry is shown.
                    Call(root, "MenuActivate");
                    Assert.Equal(BarItemVisibility.Always, MenuItem(root, "mnuQtyBreak").Visibility);
                    Assert.Equal(BarItemVisibility.Never, MenuItem(root, "mnuCustomerSpecialPricing").Visibility);
                }
            }
        }

        [Fact]
        public void BehindTheLicenceEachMenuOpensItsWindow()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (TalvoRoRoot root = BehindTheLicence(parm))
                {
                    // Only the type name is compared for these windows, so the part after the
                    // first space is dropped.
                    Assert.Equal("QtyBreakEdit", ModalOf(root, "mnuQtyBreak_ItemClick").Split(' ')[0]);
                    Assert.Equal("CustomerSpecialPricingEdit", ModalOf(root, "mnuCustomerSpecialPricing_ItemClick").Split(' ')[0]);
                    // Both the orders menu and the symphony forms menu open the same
                    // DALROTIXReportEdit window, captioned Report Forms.
                    Assert.Equal("DALROTIXReportEdit Report Forms", ModalOf(root, "mnuOrders_ItemClick"));
                    Assert.Equal("DALROTIXReportEdit Report Forms", ModalOf(root, "mnuReportSymphonyEdit_ItemClick"));
                    Assert.Equal("TalvoRoPreference", ModalOf(root, "mnuPreference_ItemClick").Split(' ')[0]);

                    foreach (string handler in new[] { "mnuInvoice_ItemClick", "mnuSalesOrder_ItemClick", "mnuEstimate_ItemClick", "btnReprintOrders_ItemClick", "mnuReportSymphony_ItemClick" })
                    {
                        // These handlers open their windows without blocking, so they need no
                        // answer and stay open for the check below.
                        Click(root, handler);
                    }
                    // Sorting the type names makes the check independent of opening order. It
                    // expects three TalvoRoForm windows plus the reprint and symphony windows.
                    Assert.Equal(new[] { "ReportSymphony", "ReprintOrder", "TalvoRoForm", "TalvoRoForm", "TalvoRoForm" },
                        Application.OpenForms.Cast<Form>().Select(form => form.GetType().Name).Where(name => name != "TalvoRoRoot").OrderBy(name => name));
                    // ToList copies the forms first, because closing a form removes it from
                    // OpenForms while the loop is still running over it.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(form => form != root).ToList())
                    {
                        form.Close();
                    }
                }
            }
        }

        [Fact]
        public void RefreshMenusReloadTheListsFromTheCompanyFile()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                using (TalvoRoRoot root = BehindTheLicence(parm))
                {
                    // Written by the accounting host, outside the program.
                    XDocument outside = XDocument.Load(parm.CurrentSession.File.Path);
                    // The file is loaded, extended and saved without going through the session
                    // objects, so the cached customer list does not yet include the new customer.
                    outside.Root.Add(new XElement("Customer", new XAttribute("ID", "900"), new XAttribute("Name", "Lily Lane"), new XAttribute("FullName", "Lily Lane")));
                    outside.Save(parm.CurrentSession.File.Path);
                    DALROTIXDatasetCustomer customers = (DALROTIXDatasetCustomer)typeof(TalvoRoRoot).GetField("companyCustomerData", Private).GetValue(root);
                    Assert.DoesNotContain("Lily Lane", customers.NameList);

                    // The refresh menu handler reloads the same dataset object held in
                    // companyCustomerData, which then lists the new name.
                    Click(root, "mnuRefreshCustomer_ItemClick");

                    Assert.Contains("Lily Lane", customers.NameList);
                }
            }
        }

        [Fact]
        public void TheSymphonyReportListsTheBoxesOfTheOrdersShippedInItsDates()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                parm.GalbeVio.Enabled = true;
                // Orders.Open returns a sales order window, and the using closes it after the
                // save.
                using (TalvoRoForm form = Orders.Open(parm, enObjectType.SalesOrder))
                {
                    Orders.Customer(form, "Petal Shop");
                    Dialogs.Find<DevExpress.XtraEditors.DateEdit>(form, "dateOrder").DateTime = new DateTime(2026, 11, 5);
                    int line = Orders.AddLine(form, "Tulips");
                    // Types 4 into the HB column of the new Tulips line.
                    Orders.Type(Orders.Table(form), "colHB", line, "4");
                    // AnswerPrinting is set before the save click, so the printing window that
                    // follows is answered with btnClose instead of waiting for a user.
                    Orders.AnswerPrinting("btnClose");
                    Orders.Click(form, "mnuSave");
                }
                using (ReportSymphony report = new ReportSymphony(null, parm))
                {
                    report.Show();
                    // No order falls in the later date range, so LoadOrders returns no item rows.
                    Assert.Empty(report.LoadOrders(new DateTime(2026, 11, 7), new DateTime(2026, 12, 31)).OrderItem.Rows);
                    DataRow[] rows = report.LoadOrders(new DateTime(2026, 11, 1), new DateTime(2026, 11, 6)).OrderItem.Rows.Cast<DataRow>().ToArray();
                    DataRow roses = rows.Single(row => (string)row["ItemRef"] == "Roses:Red Rose");
                    Assert.Equal("501", roses["RefNumber"]);
                    // The roses line of order 501 carries 3 HB and 2 QB boxes from the company
                    // data.
                    Assert.Equal(3.0, roses["HB"]);
                    Assert.Equal(2.0, roses["QB"]);
                    // The order saved from the window ships on its order date.
                    Assert.Equal(4.0, rows.Single(row => (string)row["RefNumber"] == "502")["HB"]);

                    Dialogs.Find<DevExpress.XtraEditors.DateEdit>(report, "dateFrom").DateTime = new DateTime(2026, 11, 1);
                    Dialogs.Find<DevExpress.XtraEditors.DateEdit>(report, "dateTo").DateTime = new DateTime(2026, 11, 6);
                    // The print button opens a dialog. The answer picks Direct in cboAction and
                    // accepts, so the report is written to the Printed folder.
                    Dialogs.Answer(dialog =>
                    {
                        Dialogs.Find<ComboBox>(dialog, "cboAction").SelectedItem = "Direct";
                        dialog.AcceptButton.PerformClick();
                    });
                    Dialogs.Find<DevExpress.XtraEditors.SimpleButton>(report, "btnPrint").PerformClick();
                    // Single requires exactly one printed file.
                    string printed = File.ReadAllText(Directory.GetFiles(Path.Combine(company.Folder, "Printed")).Single());
                    Assert.Contains("Roses:Red Rose", printed);
                }
            }
        }
    }
}
