using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using DALROTIX.Quick;
using DevExpress.XtraReports.UI;

namespace DALROTIX
{
    /// <summary>
    /// A report form and its printing. The layouts made from a built-in report are kept per prefix
    /// and form name in the COMMON folder (Reports\prefix\name.layout); a report prints, previews,
    /// or renders only for e-mail, and goes out as the attachment of each message set.
    /// </summary>
    public class DALROTIXReportExpress
    {
        /// <summary>The name under which the built-in report is offered.</summary>
        public const string StandardName = "Standard";

        private readonly string _Prefix;
        private readonly string _FormName;
        private readonly CCRQParmCommon _Parm;
        private XtraReport _Report;
        private Dictionary<string, string> companyInfo;

        /// <summary>A report store for the prefix, with no report (for its list of layouts).</summary>
        public DALROTIXReportExpress(string prefix, CCRQParmCommon parm)
            : this(prefix, StandardName, parm, null)
        {
        }

        /// <summary>The saved layout <paramref name="formName"/> of the prefix.</summary>
        public DALROTIXReportExpress(string prefix, string formName, CCRQParmCommon parm)
            : this(prefix, formName, parm, null)
        {
            _Report = Load(prefix, formName);
        }

        /// <summary>The built-in report, which is the Standard layout and the start of new layouts.</summary>
        public DALROTIXReportExpress(string prefix, string formName, CCRQParmCommon parm, XtraReport report)
        {
            _Prefix = prefix;
            _FormName = formName;
            _Parm = parm;
            _Report = report;
            NumberOfCopies = 1;
        }

        public string Prefix
        {
            get { return _Prefix; }
        }

        public string FormName
        {
            get { return _FormName; }
        }

        /// <summary>The report that prints.</summary>
        public XtraReport Report
        {
            get { return _Report; }
        }

        public short NumberOfCopies { get; set; }

        /// <summary>The printer settings used by the last print; set them to print the same way.</summary>
        public PrinterSettings PrintSet { get; set; }

        /// <summary>When set, each print goes to the user's mail program as this message's attachment.</summary>
        public email emailMapi { get; set; }

        /// <summary>When set, each print goes through the SMTP server as this message's attachment.</summary>
        public email emailSMTP { get; set; }

        /// <summary>The folder of the prefix's layouts.</summary>
        private string Folder(string prefix)
        {
            return Path.Combine(_Parm.BaseDirectory, "Reports", DALROTIXConvert.ValidFileName(prefix));
        }

        /// <summary>The file of the layout <paramref name="name"/> of a prefix.</summary>
        internal string LayoutFile(string prefix, string name)
        {
            return Path.Combine(Folder(prefix), DALROTIXConvert.ValidFileName(name) + ".layout");
        }

        /// <summary>The names of the saved layouts of a prefix (this one's when null), sorted.</summary>
        public void List(out string[] names, string prefix = null)
        {
            string folder = Folder(prefix ?? _Prefix);
            names = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*.layout").Select(Path.GetFileNameWithoutExtension).OrderBy(name => name).ToArray()
                : new string[0];
        }

        /// <summary>A report with the saved layout <paramref name="name"/> of a prefix.</summary>
        internal XtraReport Load(string prefix, string name)
        {
            XtraReport report = new XtraReport();
            report.LoadLayout(LayoutFile(prefix, name));
            return report;
        }

        /// <summary>Saves the report's layout under <paramref name="name"/> in a prefix.</summary>
        internal void Save(XtraReport report, string prefix, string name)
        {
            Directory.CreateDirectory(Folder(prefix));
            report.SaveLayout(LayoutFile(prefix, name));
        }

        /// <summary>
        /// Reads the company's name, address, phone and e-mail from the company file (the attributes
        /// Name, Addr1, Addr2, City, State, PostalCode, Phone and Email of its company element)
        /// for the letterhead of the next prints.
        /// </summary>
        public void GetCompanyInfo(Session session)
        {
            companyInfo = session.File.Root.Attributes().ToDictionary(attribute => attribute.Name.LocalName, attribute => attribute.Value);
        }

        /// <summary>
        /// Prints the data: Preview shows it in a window, Select asks the printer and copies first,
        /// Direct prints NumberOfCopies, Email only renders it. Then each message set goes out with
        /// the rendered report attached.
        /// </summary>
        public void Print(DataSet data, enReportPrint mode)
        {
            DataTable company = data.Tables["CompanyData"];
            if (company != null && companyInfo != null)
            {
                company.Clear();
                DataRow row = company.NewRow();
                foreach (DataColumn column in company.Columns)
                {
                    string value;
                    row[column] = companyInfo.TryGetValue(column.ColumnName, out value) ? value : "";
                }
                company.Rows.Add(row);
            }
            _Report.DataSource = data;
            _Report.PrinterSettings = PrintSet ?? new PrinterSettings();
            _Report.PrinterSettings.Copies = NumberOfCopies;
            switch (mode)
            {
                case enReportPrint.Preview:
                    _Report.ShowPreviewDialog();
                    break;
                case enReportPrint.Select:
                    if (_Report.PrintDialog())
                    {
                        _Report.Print();
                    }
                    break;
                case enReportPrint.Direct:
                    _Report.Print();
                    break;
            }
            PrintSet = _Report.PrinterSettings;
            if (emailMapi != null || emailSMTP != null)
            {
                SendEmail();
            }
        }

        /// <summary>Renders the report into a file named as the attachment and sends each message with it.</summary>
        private void SendEmail()
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "TalvoRo-" + Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                if (emailMapi != null)
                {
                    emailMapi.SendMAPI(Export(folder, emailMapi.AttachmentName));
                }
                if (emailSMTP != null)
                {
                    emailSMTP.SendSMTP(Export(folder, emailSMTP.AttachmentName));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        private string Export(string folder, string attachmentName)
        {
            string fileName = Path.Combine(folder, DALROTIXConvert.ValidFileName(attachmentName));
            _Report.Export(fileName);
            return fileName;
        }
    }
}
