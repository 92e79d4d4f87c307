using System;
using System.ComponentModel;
using System.Windows.Forms;
using DALROTIX.Quick;
using DevExpress.XtraBars;
using QuickBooks;

namespace DALROTIX
{
    /// <summary>
    /// The application window: its main menu holds Refresh and Install; on load the derived window
    /// opens the company that the accounting host has open, and sets the company up.
    /// </summary>
    public class CCRQAppBase : BaseIIForm
    {
        protected BarSubItem mnuRefresh;
        protected BarButtonItem mnuInstall;
        protected CCRQParmUser parmApplication;
        protected License _license;

        public CCRQAppBase(string[] args)
        {
            mnuRefresh = new BarSubItem();
            mnuRefresh.Caption = "&Refresh";
            mnuRefresh.Name = "mnuRefresh";
            mnuInstall = new BarButtonItem();
            mnuInstall.Caption = "I&nstall";
            mnuInstall.Name = "mnuInstall";
            Bar mainMenu = new Bar();
            mainMenu.BarName = "Main Menu";
            mainMenu.LinksPersistInfo.AddRange(new LinkPersistInfo[] { new LinkPersistInfo(mnuRefresh), new LinkPersistInfo(mnuInstall) });
            BaseFormBarManager.Items.AddRange(new BarItem[] { mnuRefresh, mnuInstall });
            BaseFormBarManager.MainMenu = mainMenu;
            BaseFormBarManager.Bars.Add(mainMenu);
        }

        /// <summary>Sets the company up once its session and parameters are open.</summary>
        protected virtual void setupCompany()
        {
        }

        /// <summary>Enables or disables the menus that need a company.</summary>
        protected virtual void setupOpt1(bool value)
        {
            mnuRefresh.Enabled = value;
        }

        /// <summary>The last step of the first setup of a company.</summary>
        protected virtual void installationWizardFinal()
        {
        }

        /// <summary>
        /// Opens the company file that the accounting host has open, with the company menus off
        /// until setupCompany turns them on.
        /// </summary>
        protected void openCompany()
        {
            setupOpt1(false);
            try
            {
                parmApplication = new CCRQParmUser(new Session(CompanyFile.DefaultPath));
                Text = string.Format("{0} - {1}", DALROTIXInfo.CurrentInfo.ApplicationName, parmApplication.CurrentSession.CompanyName);
            }
            catch (DALROTIXPermissionException pe)
            {
                displayPermissionError(pe);
                return;
            }
            setupCompany();
        }

        public static void displayPermissionError(DALROTIXPermissionException pe)
        {
            using (DALROTIXError errorForm = new DALROTIXError("The accounting program did not allow access to the company file", pe))
            {
                errorForm.ShowDialog();
            }
        }
    }
}
