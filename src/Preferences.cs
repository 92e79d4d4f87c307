using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;

namespace DALROTIX
{
    /// <summary>
    /// The company's settings dialog: a vertical grid whose General category the program fills,
    /// with OK and Cancel. OK runs PrefClose, which may keep the dialog open; otherwise the
    /// company's parameters are saved. Cancel closes without saving.
    /// </summary>
    public class Preferences : Form
    {
        protected VGridControl vgPreferences;
        protected CategoryRow catGeneral;
        protected SimpleButton btnOK;
        private SimpleButton btnCancel;
        protected HelpProvider helpBaseDialog;
        protected CCRQParmCommon companyParm;

        public Preferences(CCRQParmCommon inParm)
        {
            companyParm = inParm;
            helpBaseDialog = new HelpProvider();
            helpBaseDialog.HelpNamespace = companyParm.HelpFileName;

            catGeneral = new CategoryRow();
            catGeneral.Name = "catGeneral";
            catGeneral.Properties.Caption = "General";
            vgPreferences = new VGridControl();
            vgPreferences.Name = "vgPreferences";
            vgPreferences.Location = new Point(7, 7);
            vgPreferences.Size = new Size(399, 340);
            vgPreferences.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            vgPreferences.Rows.Add(catGeneral);

            btnOK = new SimpleButton();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.SetBounds(175, 353, 73, 28);
            btnCancel = new SimpleButton();
            btnCancel.Name = "btnCancel";
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(256, 353, 73, 28);

            Text = "Preferences";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(428, 393);
            Controls.Add(vgPreferences);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Runs when the dialog closes with OK: checks the grid and writes it into the parameters.
        /// Setting e.Cancel keeps the dialog open and nothing is saved.
        /// </summary>
        protected virtual void PrefClose(object sender, CancelEventArgs e)
        {
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                PrefClose(this, e);
                if (e.Cancel)
                {
                    DialogResult = DialogResult.None;
                }
                else
                {
                    companyParm.Save();
                }
            }
            base.OnFormClosing(e);
        }
    }
}
