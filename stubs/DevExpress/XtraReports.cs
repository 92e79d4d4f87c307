// Stand-in for the DevExpress XtraReports report engine (DevExpress.XtraReports.UI). A report renders
// its bound DataSet as text: a title, then per band the fields it lists. It "prints" one text file per
// copy into the folder that the setting TALVORO_PRINT_FOLDER names (there is no printer here),
// previews in a window, exports to a named file, and keeps its layout as a small file of its own that
// its designer, a plain editor window, changes.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DevExpress.XtraReports.UI
{
    /// <summary>A part of the report: the fields it shows, by column name ("Table.Column" for another table).</summary>
    public class ReportBand
    {
        public ReportBand(string name)
        {
            Name = name;
            Fields = new List<string>();
        }

        public string Name { get; private set; }
        public List<string> Fields { get; private set; }
    }

    public class XtraReport : Component
    {
        public XtraReport()
        {
            Title = "";
            DataMember = "";
            DetailMember = "";
            Header = new ReportBand("Header");
            Detail = new ReportBand("Detail");
            Footer = new ReportBand("Footer");
            PrinterSettings = new PrinterSettings();
        }

        /// <summary>The title of each page; "[Field]" is replaced by the field's value.</summary>
        public string Title { get; set; }
        public object DataSource { get; set; }
        /// <summary>The table with one page per row.</summary>
        public string DataMember { get; set; }
        /// <summary>The relation from DataMember to the detail rows; blank lists DataMember's rows on one page.</summary>
        public string DetailMember { get; set; }
        public ReportBand Header { get; private set; }
        public ReportBand Detail { get; private set; }
        public ReportBand Footer { get; private set; }
        public PrinterSettings PrinterSettings { get; set; }

        private ReportBand[] Bands
        {
            get { return new[] { Header, Detail, Footer }; }
        }

        /// <summary>The document as text, pages separated by form feeds.</summary>
        public string CreateDocument()
        {
            DataSet data = DataSource as DataSet;
            DataTable master = data == null || !data.Tables.Contains(DataMember) ? null : data.Tables[DataMember];
            StringBuilder text = new StringBuilder();
            if (master == null)
            {
                Page(text, null, new DataRow[0]);
            }
            else if (DetailMember == "")
            {
                Page(text, master.Rows.Count > 0 ? master.Rows[0] : null, master.Select());
            }
            else
            {
                foreach (DataRow row in master.Rows)
                {
                    Page(text, row, row.GetChildRows(DetailMember));
                }
            }
            return text.ToString();
        }

        private void Page(StringBuilder text, DataRow row, DataRow[] details)
        {
            if (text.Length > 0)
            {
                text.AppendLine("\f");
            }
            string title = Regex.Replace(Title, @"\[([\w.]+)\]", m => Value(m.Groups[1].Value, row));
            text.AppendLine(title).AppendLine(new string('=', title.Length));
            Fields(text, Header, row);
            if (Detail.Fields.Count > 0)
            {
                string[][] lines = new[] { Detail.Fields.ToArray() }
                    .Concat(details.Select(detail => Detail.Fields.Select(field => Value(field, detail)).ToArray())).ToArray();
                int[] widths = Detail.Fields.Select((field, i) => lines.Max(line => line[i].Length)).ToArray();
                text.AppendLine();
                foreach (string[] line in lines)
                {
                    text.AppendLine(string.Join(" | ", line.Select((cell, i) => cell.PadRight(widths[i]))).TrimEnd());
                }
                text.AppendLine();
            }
            Fields(text, Footer, row);
        }

        /// <summary>The band's fields that have a value, one "field: value" a line.</summary>
        private void Fields(StringBuilder text, ReportBand band, DataRow row)
        {
            foreach (string field in band.Fields)
            {
                string value = Value(field, row);
                if (value != "")
                {
                    text.AppendLine(field + ": " + value);
                }
            }
        }

        /// <summary>The text of a field: a column of the row, or of the first row of the table named before the dot.</summary>
        private string Value(string field, DataRow row)
        {
            int dot = field.IndexOf('.');
            if (dot > 0)
            {
                DataSet data = DataSource as DataSet;
                string table = field.Substring(0, dot);
                row = data != null && data.Tables.Contains(table) && data.Tables[table].Rows.Count > 0 ? data.Tables[table].Rows[0] : null;
                field = field.Substring(dot + 1);
            }
            if (row == null || !row.Table.Columns.Contains(field))
            {
                return "";
            }
            object value = row[field];
            if (value is double)
            {
                return ((double)value).ToString("0.00");
            }
            if (value is DateTime && (DateTime)value == DateTime.MinValue)
            {
                return "";
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToShortDateString();
            }
            return Convert.ToString(value);
        }

        /// <summary>Prints the document: one file per copy in the print folder.</summary>
        public void Print()
        {
            string folder = Directory.CreateDirectory(Stubs.StubSetting.Path("TALVORO_PRINT_FOLDER", "Printed")).FullName;
            string document = CreateDocument();
            string name = Regex.Replace(document.Split('\r', '\n')[0], @"[^\w\- ]", "").Trim();
            if (name == "")
            {
                name = "Report";
            }
            int number = 1;
            for (int copy = 0; copy < PrinterSettings.Copies; copy++)
            {
                while (File.Exists(Path.Combine(folder, name + " " + number + ".txt")))
                {
                    number++;
                }
                File.WriteAllText(Path.Combine(folder, name + " " + number + ".txt"), document);
            }
        }

        /// <summary>The printer dialog: the number of copies; true when the user chose to print.</summary>
        public bool PrintDialog()
        {
            NumericUpDown copies = new NumericUpDown { Name = "numCopies", Minimum = 1, Maximum = 99, Value = Math.Max((short)1, PrinterSettings.Copies), Dock = DockStyle.Top };
            Label printer = new Label { Text = "Printer: " + Stubs.StubSetting.Path("TALVORO_PRINT_FOLDER", "Printed") + "\nCopies:", Dock = DockStyle.Top, Height = 40 };
            using (Form dialog = Window("Print", new Size(360, 130), new Control[] { copies, printer }, "OK", "Cancel"))
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                PrinterSettings.Copies = (short)copies.Value;
                return true;
            }
        }

        /// <summary>The document in a window, with a button that prints it.</summary>
        public void ShowPreviewDialog()
        {
            TextBox page = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill, Font = new Font(FontFamily.GenericMonospace, 9), Lines = Regex.Split(CreateDocument(), "\r?\n") };
            using (Form preview = Window("Preview", new Size(700, 560), new Control[] { page }, "Print", "Close"))
            {
                if (preview.ShowDialog() == DialogResult.OK)
                {
                    Print();
                }
            }
        }

        /// <summary>Writes the document to the named file.</summary>
        public void Export(string fileName)
        {
            File.WriteAllText(fileName, CreateDocument());
        }

        public void SaveLayout(string fileName)
        {
            List<string> lines = new List<string> { "Title=" + Title, "DataMember=" + DataMember, "DetailMember=" + DetailMember };
            lines.AddRange(Bands.Select(band => band.Name + "=" + string.Join(",", band.Fields)));
            File.WriteAllLines(fileName, lines);
        }

        public void LoadLayout(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                int equal = line.IndexOf('=');
                string key = line.Substring(0, equal);
                string value = line.Substring(equal + 1);
                ReportBand band = Bands.FirstOrDefault(b => b.Name == key);
                if (band != null)
                {
                    band.Fields.Clear();
                    band.Fields.AddRange(value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
                }
                else if (key == "Title") Title = value;
                else if (key == "DataMember") DataMember = value;
                else if (key == "DetailMember") DetailMember = value;
            }
        }

        /// <summary>
        /// The designer: the title and, one per line, the fields of each band, beside the fields that
        /// the data source offers. OK puts the changes into the report.
        /// </summary>
        public DialogResult ShowDesignerDialog()
        {
            TableLayoutPanel grid = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 4, RowCount = 4 };
            for (int column = 0; column < 4; column++)
            {
                grid.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25));
            }
            grid.RowStyles.Add(new RowStyle(SizeType.Absolute, 24));
            grid.RowStyles.Add(new RowStyle(SizeType.Absolute, 30));
            grid.RowStyles.Add(new RowStyle(SizeType.Absolute, 24));
            grid.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            TextBox title = new TextBox { Name = "txtTitle", Text = Title, Dock = DockStyle.Fill };
            grid.Controls.Add(new Label { Text = "Title", Dock = DockStyle.Fill }, 0, 0);
            grid.Controls.Add(title, 0, 1);
            grid.SetColumnSpan(title, 4);
            ListBox available = new ListBox { Name = "lstFields", Dock = DockStyle.Fill };
            DataSet data = DataSource as DataSet;
            if (data != null)
            {
                foreach (DataTable table in data.Tables)
                {
                    available.Items.AddRange(table.Columns.Cast<DataColumn>()
                        .Select(c => table.TableName == DataMember || DetailMember != "" && data.Relations[DetailMember].ChildTable == table ? c.ColumnName : table.TableName + "." + c.ColumnName).ToArray());
                }
            }
            grid.Controls.Add(new Label { Text = "Fields", Dock = DockStyle.Fill }, 0, 2);
            grid.Controls.Add(available, 0, 3);
            Dictionary<ReportBand, TextBox> boxes = new Dictionary<ReportBand, TextBox>();
            foreach (ReportBand band in Bands)
            {
                TextBox box = new TextBox { Name = "txt" + band.Name, Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = string.Join(Environment.NewLine, band.Fields) };
                boxes.Add(band, box);
                grid.Controls.Add(new Label { Text = band.Name + " fields", Dock = DockStyle.Fill }, boxes.Count, 2);
                grid.Controls.Add(box, boxes.Count, 3);
            }
            using (Form designer = Window("Report Designer", new Size(760, 460), new Control[] { grid }, "OK", "Cancel"))
            {
                DialogResult result = designer.ShowDialog();
                if (result == DialogResult.OK)
                {
                    Title = title.Text;
                    foreach (KeyValuePair<ReportBand, TextBox> pair in boxes)
                    {
                        pair.Key.Fields.Clear();
                        pair.Key.Fields.AddRange(pair.Value.Lines.Select(line => line.Trim()).Where(line => line != ""));
                    }
                }
                return result;
            }
        }

        /// <summary>A dialog window holding the controls, with an OK button and a Cancel button below.</summary>
        private static Form Window(string text, Size size, Control[] controls, string ok, string cancel)
        {
            Form window = new Form { Text = text, ClientSize = size, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
            Button cancelButton = new Button { Name = "btnCancel", Text = cancel, DialogResult = DialogResult.Cancel };
            Button okButton = new Button { Name = "btnOK", Text = ok, DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancelButton, okButton });
            window.Controls.AddRange(controls);
            window.Controls.Add(buttons);
            window.AcceptButton = okButton;
            window.CancelButton = cancelButton;
            return window;
        }
    }
}
