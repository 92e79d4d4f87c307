// Stand-in for the QuickBooks accounting host: one company file, kept as XML at the path that the
// setting TALVORO_COMPANY_FILE names (SampleCompany.xml beside the program when it is not set).
using System.IO;
using System.Xml.Linq;

namespace QuickBooks
{
    public class CompanyFile
    {
        private readonly XDocument document;

        private CompanyFile(string path)
        {
            Path = path;
            document = XDocument.Load(path);
        }

        /// <summary>The company file that the settings name.</summary>
        public static string DefaultPath
        {
            get { return Stubs.StubSetting.Path("TALVORO_COMPANY_FILE", "SampleCompany.xml"); }
        }

        public static CompanyFile Open(string path)
        {
            if (!File.Exists(path)) throw new FileNotFoundException("The company file does not exist", path);
            return new CompanyFile(path);
        }

        public string Path { get; private set; }

        /// <summary>The company element: its attributes are the company's own data.</summary>
        public XElement Root
        {
            get { return document.Root; }
        }

        public string CompanyName
        {
            get { return (string)document.Root.Attribute("Name"); }
        }
    }
}
