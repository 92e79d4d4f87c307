// Stand-in for DevExpress.XtraTab (a tab page is a Windows Forms TabPage) and the
// DevExpress.XtraTabbedMdi namespace, which src imports without naming a type of it.
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage { }
}

namespace DevExpress.XtraTabbedMdi { internal class NamespaceMarker { } }
