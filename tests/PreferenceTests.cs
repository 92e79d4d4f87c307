/*
 * Runs the TalvoRoPreference dialog on a fresh Company, fills its private grid rows by reflection
 * from a queued Dialogs.Answer handler, and checks what a later Parm() read returns. One test
 * closes with OK and expects every edited row, plus an earlier stored value left unedited, to be
 * saved. It also expects the disposed dialog to stop reacting to item list refreshes. The other
 * test names a custom field the company lacks, expects a warning that keeps the dialog open,
 * cancels, and expects nothing saved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DALROTIX;
using DALROTIX.Quick;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using Xunit;

namespace Tests
{
    public class PreferenceTests
    {
        /// <summary>
        /// Builds the item dataset the dialog takes: one list object per item kind, all on the
        /// parm's session, with null as the second argument.
        /// </summary>
        private static DALROTIXDatasetItem Items(TalvoRoParm parm)
        {
            Session session = parm.CurrentSession;
            return new DALROTIXDatasetItem(parm, null, new Inventory(session), new NonInventory(session),
                new Service(session), new OtherCharge(session), new DALROTIX.Quick.Assembly(session));
        }

        /// <summary>The dialog's private field <paramref name="name"/>.</summary>
        private static object Field(Form dialog, string name)
        {
            // A misspelt name makes GetField return null, so the GetValue call then throws a
            // NullReferenceException.
            return typeof(TalvoRoPreference).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog);
        }

        private static EditorRow Row(Form dialog, string name)
        {
            // Throws InvalidCastException if the named field is not an EditorRow.
            return (EditorRow)Field(dialog, name);
        }

        /// <summary>
        /// Fills the estimate, sales, invoice and purchase template rows. The first test reads the
        /// invoice one back through InvoiceTemplate.
        /// </summary>
        private static void Templates(Form dialog)
        {
            Row(dialog, "edrowTemplateEst").Properties.Value = "Flower Estimate";
            Row(dialog, "edrowTemplateSales").Properties.Value = "Flower Sales Order";
            Row(dialog, "edrowTemplateInv").Properties.Value = "Intuit Product Invoice";
            Row(dialog, "edrowTemplatePurchase").Properties.Value = "Flower Purchase Order";
        }

        [Fact]
        public void SettingsClosedWithOkAreWhatTheCompanyReadsNext()
        {
            using (Company company = new Company())
            {
                TalvoRoParm stored = company.Parm();
                stored.EmailFromAddress.Value = "orders@bloom.example";
                // The address is saved before the dialog opens, so the test sees both that the
                // dialog shows stored values and that OK keeps a row it did not edit.
                stored.Save();

                TalvoRoParm parm = company.Parm();
                // Kept in a variable so it can be refreshed after the dialog is disposed.
                DALROTIXDatasetItem items = Items(parm);
                object shown = null, firstPerLb = null;
                Dialogs.Answer(dialog =>
                {
                    shown = Row(dialog, "edrowFromAddress").Properties.Value;
                    // The per-lb list offers the field names, the first of which is chosen.
                    firstPerLb = ((RepositoryItemComboBox)Field(dialog, "comboBuzzPerLb")).Items[0];
                    // If the first entry is not a string, "as" passes null; the later assert
                    // expects "HB".
                    Row(dialog, "edrowBuzzPerLb").Properties.Value = firstPerLb as string;
                    Templates(dialog);
                    Row(dialog, "edrowQtyBreak").Properties.Value = true;
                    Row(dialog, "edrowPickCustom").Properties.Value = "Picked";
                    Row(dialog, "edrowFreightItem").Properties.Value = "Freight";
                    Row(dialog, "edrowAccountReceivable").Properties.Value = "Accounts Receivable:Events";
                    // Horizon is folded under Include Cost History, opened with a click on its caption.
                    VGridControl grid = Dialogs.Find<VGridControl>(dialog, "vgPreferences");
                    Label includeCost = grid.Controls.OfType<Label>().Single(label => label.Text.EndsWith("Include Cost History"));
                    // OnClick is protected on Control, so it is invoked by reflection to act as a
                    // click on the caption.
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(includeCost, new object[] { EventArgs.Empty });
                    Label horizon = grid.Controls.OfType<Label>().Single(label => label.Text == "Horizon (in years) for Lookup");
                    ((NumericUpDown)grid.GetChildAtPoint(new Point(grid.RowHeaderWidth + 5, horizon.Top))).Value = 5;
                    dialog.AcceptButton.PerformClick();
                });
                RepositoryItemComboBox freight;
                using (TalvoRoPreference preference = new TalvoRoPreference(parm, items))
                {
                    Assert.Equal(DialogResult.OK, preference.ShowDialog());
                    // The combo is taken before the using block disposes the dialog, so it can be
                    // checked afterwards.
                    freight = (RepositoryItemComboBox)Field(preference, "comboFreightItem");
                }
                // A refresh of the item list after the dialog is gone no longer reaches it.
                freight.Items.Clear();
                items.Refresh();
                Assert.Empty(freight.Items);
                Assert.Equal("orders@bloom.example", shown);
                Assert.Equal("HB", firstPerLb);

                // A third read shows only what Save stored, not the state of the parm the dialog
                // edited.
                TalvoRoParm next = company.Parm();
                Assert.Equal("Intuit Product Invoice", next.InvoiceTemplate.ParmValue);
                Assert.True(next.quantityBreaks.Enabled);
                Assert.Equal("Picked", next.pickCustomField.ParmValue);
                Assert.Equal("Freight", next.freightItem.ParmValue);
                Assert.Equal("Accounts Receivable:Events", next.AccountReceivable.ParmValue);
                Assert.Equal("orders@bloom.example", next.EmailFromAddress.ParmValue);
                Assert.Equal("HB", next.WelriZaPerLb.ParmValue);
                Assert.Equal("5", next.LookupHorizon.ParmValue);
            }
        }

        [Fact]
        public void CustomFieldTheCompanyLacksKeepsTheDialogOpenAndSavesNothing()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                bool warned = false, stillOpen = false;
                Dialogs.Answer(dialog =>
                {
                    Templates(dialog);
                    // A name that is not among the company file's custom fields.
                    Row(dialog, "edrowPickCustom").Properties.Value = "Stem Length";
                    // Queued before the click so the warning raised while OK is handled is closed,
                    // letting the click return.
                    Dialogs.Answer(warning =>
                    {
                        warned = true;
                        warning.Close();
                    });
                    dialog.AcceptButton.PerformClick();
                    // Looked at once the OK has been handled: still shown, then cancelled.
                    Timer later = new Timer();
                    later.Interval = 100;
                    later.Tick += delegate
                    {
                        later.Dispose();
                        stillOpen = dialog.Visible;
                        dialog.CancelButton.PerformClick();
                    };
                    later.Start();
                });
                using (TalvoRoPreference preference = new TalvoRoPreference(parm, Items(parm)))
                {
                    // A Cancel result shows the refused OK did not close the dialog.
                    Assert.Equal(DialogResult.Cancel, preference.ShowDialog());
                }
                Assert.True(warned);
                Assert.True(stillOpen);

                TalvoRoParm next = company.Parm();
                // Still new with a blank invoice template: even the template rows filled before OK
                // were not saved.
                Assert.True(next.IsNew);
                Assert.Equal("", next.InvoiceTemplate.ParmValue);
            }
        }
    }
}
