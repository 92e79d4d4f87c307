using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.DXErrorProvider;
using DALROTIXForm;

namespace DALROTIX
{
    /// <summary>
    /// The user's own parameters, kept as XML in the COMMON folder: each window's size and place
    /// and each grid's layout, under its name.
    /// </summary>
    public class DALROTIXParmUser
    {
        private readonly XmlDocument document = new XmlDocument();

        public DALROTIXParmUser()
        {
            if (File.Exists(FileName))
            {
                document.Load(FileName);
            }
            else
            {
                document.AppendChild(document.CreateElement("UserParameters"));
            }
        }

        private static string FileName
        {
            get { return Path.Combine(DALROTIXInfo.CommonFolder, "UserParameters.xml"); }
        }

        /// <summary>The element named <paramref name="name"/>, made when it is missing.</summary>
        internal XmlElement Node(string name)
        {
            foreach (XmlElement child in document.DocumentElement.ChildNodes)
            {
                if (child.GetAttribute("Name") == name)
                {
                    return child;
                }
            }
            XmlElement node = document.CreateElement("Window");
            node.SetAttribute("Name", name);
            return (XmlElement)document.DocumentElement.AppendChild(node);
        }

        public void Save()
        {
            document.Save(FileName);
        }
    }

    /// <summary>
    /// A window's size and place, kept under its name in the user's parameters.
    /// </summary>
    public class ParmletWindow
    {
        protected readonly string name;
        protected readonly DALROTIXParmUser userParm;
        protected readonly Form owner;

        public ParmletWindow(string inName, DALROTIXParmUser inParm, Form inOwner)
        {
            name = inName;
            userParm = inParm;
            owner = inOwner;
        }

        /// <summary>Puts the stored size and place back on the window.</summary>
        internal virtual void Restore()
        {
            if (userParm == null)
            {
                return;
            }
            XmlElement node = userParm.Node(name);
            if (owner != null && node.HasAttribute("Bounds"))
            {
                owner.StartPosition = FormStartPosition.Manual;
                owner.Bounds = (Rectangle)new RectangleConverter().ConvertFromInvariantString(node.GetAttribute("Bounds"));
            }
        }

        /// <summary>Keeps the window's size and place.</summary>
        internal virtual void Store()
        {
            if (userParm == null)
            {
                return;
            }
            if (owner != null && owner.WindowState == FormWindowState.Normal)
            {
                userParm.Node(name).SetAttribute("Bounds", new RectangleConverter().ConvertToInvariantString(owner.Bounds));
            }
            userParm.Save();
        }
    }

    /// <summary>
    /// The program's standard window: a bar manager with a status bar, help and an error provider;
    /// its size and place, and its grids' layouts, are kept through its parmlets.
    /// </summary>
    public class BaseIIForm : Form
    {
        protected BarManager BaseFormBarManager;
        protected Bar sbarStatus;
        protected DXErrorProvider dxErrorProviderBase;
        protected HelpProvider helpBaseForm;
        private readonly BarStaticItem statusText = new BarStaticItem();
        private ParmletWindow[] parmlets = new ParmletWindow[0];
        private int progressCount;
        private int progressStep;

        public BaseIIForm()
            : this(true)
        {
        }

        /// <param name="inTaskbar">Whether the window shows in the taskbar; dialogs pass false.</param>
        public BaseIIForm(bool inTaskbar)
        {
            ShowInTaskbar = inTaskbar;
            if (DALROTIXFormControl.DefaultIcon != null)
            {
                Icon = DALROTIXFormControl.DefaultIcon;
            }
            helpBaseForm = new HelpProvider();
            if (DALROTIXInfo.CurrentInfo != null)
            {
                helpBaseForm.HelpNamespace = DALROTIXInfo.CurrentInfo.HelpFile;
            }
            dxErrorProviderBase = new DXErrorProvider();
            dxErrorProviderBase.ContainerControl = this;
            BaseFormBarManager = new BarManager();
            sbarStatus = new Bar();
            sbarStatus.BarName = "Status Bar";
            sbarStatus.LinksPersistInfo.Add(new LinkPersistInfo(statusText));
            BaseFormBarManager.StatusBar = sbarStatus;
            BaseFormBarManager.Items.Add(statusText);
            BaseFormBarManager.Bars.Add(sbarStatus);
            BaseFormBarManager.Form = this;
            FormClosed += delegate { StoreParmlets(); };
        }

        /// <summary>Puts back the windows' and grids' stored layouts, and keeps them when the window closes.</summary>
        protected void SetParmlet(params ParmletWindow[] inParmlets)
        {
            parmlets = inParmlets;
            foreach (ParmletWindow parmlet in parmlets)
            {
                parmlet.Restore();
            }
        }

        protected void StoreParmlets()
        {
            foreach (ParmletWindow parmlet in parmlets)
            {
                parmlet.Store();
            }
        }

        /// <summary>Shows the message with the wait cursor until StatusClose.</summary>
        protected void StatusWait(string message)
        {
            Cursor = Cursors.WaitCursor;
            StatusMessage(message);
        }

        protected void StatusClose()
        {
            Cursor = Cursors.Default;
            StatusMessage("");
        }

        protected void StatusMessage(string message)
        {
            statusText.Caption = message;
            Application.DoEvents();
        }

        protected void ProgBarStart(int count)
        {
            progressCount = count;
            progressStep = 0;
            statusText.Caption = string.Format("0 of {0}", count);
        }

        protected void ProgBarStep()
        {
            progressStep++;
            StatusMessage(string.Format("{0} of {1}", progressStep, progressCount));
        }

        protected void ProgBarEnd()
        {
            progressCount = 0;
            progressStep = 0;
        }
    }

    /// <summary>
    /// The program's standard dialog. While its activity timer runs, its window and grid layouts
    /// are kept every minute as well as when it closes.
    /// </summary>
    public class BaseDialogAdv : BaseIIForm
    {
        private readonly Timer activityTimer = new Timer();

        public BaseDialogAdv()
            : base(false)
        {
            activityTimer.Interval = 60000;
            activityTimer.Tick += delegate { StoreParmlets(); };
            FormClosed += delegate { activityTimer.Stop(); };
            Load += delegate { DialogResult = DialogResult.None; };
        }

        protected bool EnableActivity
        {
            get { return activityTimer.Enabled; }
            set { activityTimer.Enabled = value; }
        }
    }
}
