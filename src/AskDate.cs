using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DALROTIX
{
    /// <summary>
    /// A small modal dialog that asks for one date; the caption is its question.
    /// </summary>
    public class AskDate : BaseDialogAdv
    {
        private DateEdit dateEdit;
        private SimpleButton btnOK;

        public AskDate()
        {
            dateEdit = new DateEdit();
            dateEdit.Name = "dateEdit";
            dateEdit.Location = new Point(12, 12);
            dateEdit.Size = new Size(200, 22);
            btnOK = new SimpleButton();
            btnOK.Name = "btnOK";
            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Location = new Point(224, 11);
            btnOK.Size = new Size(75, 24);
            Controls.Add(dateEdit);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            ClientSize = new Size(312, 72);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>The date shown, and the one chosen when the dialog closes.</summary>
        public DateTime EditDate
        {
            get { return dateEdit.DateTime.Date; }
            set { dateEdit.DateTime = value; }
        }

        public string Title
        {
            set { Text = value; }
        }
    }
}
