// Stand-in for DevExpress.XtraTab (a tab control and its pages are a Windows Forms TabControl and
// TabPages) and the
// DevExpress.XtraTabbedMdi namespace, which src imports without naming a type of it.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabControl : TabControl { }

    public class XtraTabPage : TabPage { }
}

namespace DevExpress.XtraTabbedMdi { internal class NamespaceMarker { } }
