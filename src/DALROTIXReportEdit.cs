/*
 * Builds one of two layouts in code, chosen by the mode passed in. Forms mode gets a list of saved
 * layouts with New, Edit and Delete. Every other mode gets layout and action pickers with a Print
 * button. formReporter supplies the layout list, the Standard report and the layout files.
 * GetCompanyInfo should be called before printing so that a non-Standard layout gets the same
 * company header. Printing always runs through btnPrint_Click, either from the button or, in
 * AutomaticShowParm mode with Ask unchecked, straight from the Load event.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    /// <summary>
    /// The report dialog. In Forms mode it lists the saved layouts of a prefix and makes them (from
    /// the Standard report), edits them in the designer and deletes them. In PreviewPrint and
    /// AutomaticShowParm mode it prints the data with the chosen layout and action; AutomaticShowParm
    /// prints at once, without showing, when the saved action is not Ask.
    /// </summary>
    public class DALROTIXReportEdit : Form
    {
        private readonly string prefix;
        private readonly enReportPrint mode;
        private readonly DataSet data;
        private readonly CCRQParmCommon companyParm;
        private readonly DALROTIXReportExpress formReporter;
        /// <summary>
        /// Set only by GetCompanyInfo, and stays null if that is never called.
        /// </summary>
        private Session companySession;

        private ListBox lstLayouts;
        private TextBox txtName;
        private Button btnNew;
        private Button btnEdit;
        private Button btnDelete;
        private ComboBox cboLayout;
        private ComboBox cboAction;
        private CheckBox chkAsk;
        private Button btnPrint;
        private Button btnClose;

        public DALROTIXReportEdit(string inPrefix, enReportPrint inMode, DataSet inData, CCRQParmCommon inParm, DALROTIXReportExpress inReporter)
        {
            prefix = inPrefix;
            mode = inMode;
            data = inData;
            companyParm = inParm;
            formReporter = inReporter;
            // Any mode other than Forms, including PreviewPrint and AutomaticShowParm, gets the
            // print layout.
            if (mode == enReportPrint.Forms)
            {
                InitializeForms();
            }
            else
            {
                InitializePrint();
            }
            // This comes after InitializeForms or InitializePrint because both set ClientSize. In
            // Forms mode, 380 by 270 puts Close at (290, 236); in print mode, 340 by 170 puts it
            // at (250, 136).
            btnClose = AddButton("btnClose", "Close", new Point(ClientSize.Width - 90, ClientSize.Height - 34), null);
            btnClose.DialogResult = DialogResult.Cancel;
            CancelButton = btnClose;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(DALROTIXReportEdit_Load);
        }

        private void InitializeForms()
        {
            Text = "Report Forms";
            ClientSize = new Size(380, 270);
            lstLayouts = new ListBox { Name = "lstLayouts", Location = new Point(12, 12), Size = new Size(260, 180) };
            Controls.Add(lstLayouts);
            btnEdit = AddButton("btnEdit", "Edit", new Point(284, 12), btnEdit_Click);
            btnDelete = AddButton("btnDelete", "Delete", new Point(284, 46), btnDelete_Click);
            txtName = new TextBox { Name = "txtName", Location = new Point(12, 202), Size = new Size(260, 22) };
            Controls.Add(txtName);
            btnNew = AddButton("btnNew", "New", new Point(284, 200), btnNew_Click);
            FillLayouts();
        }

        private void InitializePrint()
        {
            Text = "Print";
            ClientSize = new Size(340, 170);
            Controls.Add(new Label { Text = "Form", Location = new Point(12, 15), AutoSize = true });
            cboLayout = new ComboBox { Name = "cboLayout", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 12), Size = new Size(245, 22) };
            Controls.Add(cboLayout);
            Controls.Add(new Label { Text = "Action", Location = new Point(12, 49), AutoSize = true });
            cboAction = new ComboBox { Name = "cboAction", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(80, 46), Size = new Size(245, 22) };
            cboAction.Items.AddRange(new object[] { enReportPrint.Preview.ToString(), enReportPrint.Select.ToString(), enReportPrint.Direct.ToString() });
            cboAction.SelectedIndex = 0;
            Controls.Add(cboAction);
            chkAsk = new CheckBox { Name = "chkAsk", Text = "Ask each time", Checked = true, Location = new Point(80, 80), AutoSize = true };
            // Shown only in AutomaticShowParm mode. In PreviewPrint mode the Action getter ignores
            // it.
            chkAsk.Visible = mode == enReportPrint.AutomaticShowParm;
            Controls.Add(chkAsk);
            btnPrint = AddButton("btnPrint", "Print", new Point(ClientSize.Width - 180, ClientSize.Height - 34), btnPrint_Click);
            AcceptButton = btnPrint;
            string[] names;
            formReporter.List(out names, prefix);
            // Standard always sits at index 0, ahead of the saved names, so selecting index 0
            // makes it the default.
            cboLayout.Items.Add(DALROTIXReportExpress.StandardName);
            cboLayout.Items.AddRange(names);
            cboLayout.SelectedIndex = 0;
        }

        private Button AddButton(string name, string text, Point location, EventHandler click)
        {
            Button button = new Button { Name = name, Text = text, Location = location, Size = new Size(80, 26) };
            if (click != null)
            {
                button.Click += click;
            }
            Controls.Add(button);
            return button;
        }

        /// <summary>The company whose name and address head the printed forms.</summary>
        public void GetCompanyInfo(Session session)
        {
            companySession = session;
            formReporter.GetCompanyInfo(session);
        }

        /// <summary>The layout to print: Standard or a saved layout's name.</summary>
        public string DefaultReport
        {
            get { return (string)cboLayout.SelectedItem; }
            set
            {
                // A name not in the list is ignored, and the current choice stays (Standard unless
                // changed).
                int index = cboLayout.Items.IndexOf(value);
                if (index >= 0)
                {
                    cboLayout.SelectedIndex = index;
                }
            }
        }

        /// <summary>The print action's enReportPrint name: Preview, Select or Direct, or Ask.</summary>
        public string Action
        {
            get { return mode == enReportPrint.AutomaticShowParm && chkAsk.Checked ? enReportPrint.Ask.ToString() : (string)cboAction.SelectedItem; }
            set
            {
                int index = cboAction.Items.IndexOf(value);
                // A value not among Preview, Select and Direct, such as Ask, checks Ask each time
                // and keeps the current action. A listed value unchecks it and selects that
                // action.
                chkAsk.Checked = index < 0;
                if (index >= 0)
                {
                    cboAction.SelectedIndex = index;
                }
            }
        }

        /// <summary>The window's caption.</summary>
        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        private void DALROTIXReportEdit_Load(object sender, EventArgs e)
        {
            // Printing from Load ends the dialog with OK without waiting for input, because
            // btnPrint_Click sets DialogResult.
            if (mode == enReportPrint.AutomaticShowParm && !chkAsk.Checked)
            {
                btnPrint_Click(sender, e);
            }
        }

        private void FillLayouts()
        {
            string[] names;
            formReporter.List(out names, prefix);
            lstLayouts.Items.Clear();
            lstLayouts.Items.AddRange(names);
        }

        /// <summary>Saves a copy of the Standard report under the name typed.</summary>
        private void btnNew_Click(object sender, EventArgs e)
        {
            string name = txtName.Text.Trim();
            // An empty name or Standard is refused, so a saved layout can never duplicate the
            // Standard entry of the print list.
            if (name == "" || name == DALROTIXReportExpress.StandardName)
            {
                return;
            }
            formReporter.Save(formReporter.Report, prefix, name);
            FillLayouts();
            // Reselects the new layout once the list has been refilled.
            lstLayouts.SelectedItem = name;
        }

        /// <summary>Opens the chosen layout in the designer, over this dialog's data, and saves it on OK.</summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            string name = (string)lstLayouts.SelectedItem;
            if (name == null)
            {
                return;
            }
            // The loaded report is disposed when the designer closes, whether or not it was saved.
            using (XtraReport report = formReporter.Load(prefix, name))
            {
                report.DataSource = data;
                if (report.ShowDesignerDialog() == DialogResult.OK)
                {
                    formReporter.Save(report, prefix, name);
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string name = (string)lstLayouts.SelectedItem;
            if (name == null)
            {
                return;
            }
            // Deletes the file that LayoutFile names for the selected layout, then refills the
            // list.
            File.Delete(formReporter.LayoutFile(prefix, name));
            FillLayouts();
        }

        /// <summary>Prints the data with the chosen layout and action, then closes.</summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            DALROTIXReportExpress report = formReporter;
            // Standard prints with formReporter itself. Any other name gets a new reporter for
            // that layout, which receives the company session only if GetCompanyInfo stored one.
            if (DefaultReport != DALROTIXReportExpress.StandardName)
            {
                report = new DALROTIXReportExpress(prefix, DefaultReport, companyParm);
                if (companySession != null)
                {
                    report.GetCompanyInfo(companySession);
                }
            }
            // The action is parsed from the combo box text, not from Action, so Ask never reaches
            // Print. The items were made with enReportPrint's ToString, so the parse always
            // matches.
            report.Print(data, (enReportPrint)Enum.Parse(typeof(enReportPrint), (string)cboAction.SelectedItem));
            // No Close call is needed, because setting DialogResult ends the modal dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
