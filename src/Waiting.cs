using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DALROTIX;

namespace DALROTIXForm
{
    /// <summary>
    /// A small modeless "please wait" window.
    /// </summary>
    public class Waiting : Form
    {
        public Waiting(string message)
        {
            Text = DALROTIXInfo.CurrentInfo == null ? "" : DALROTIXInfo.CurrentInfo.ApplicationName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(300, 60);
            Label messageLabel = new Label();
            messageLabel.Text = message;
            messageLabel.Dock = DockStyle.Fill;
            messageLabel.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(messageLabel);
        }
    }

    /// <summary>
    /// What every DALROTIX window shares: its icon.
    /// </summary>
    public static class DALROTIXFormControl
    {
        public static Icon DefaultIcon { get; private set; }

        public static void SetIcon(Icon titleIcon)
        {
            DefaultIcon = titleIcon;
        }
    }
}

namespace DALROTIXMisc
{
    /// <summary>
    /// The searches offered on the main window's search strip.
    /// </summary>
    public static class StripSearch
    {
        private static readonly List<StripSearchTrademark> searches = new List<StripSearchTrademark>();

        public static void AddSearch(StripSearchTrademark search)
        {
            searches.Add(search);
        }
    }

    /// <summary>
    /// The trademark search of the search strip.
    /// </summary>
    public class StripSearchTrademark
    {
    }
}

namespace DALROTIXLibApp
{
    /// <summary>
    /// Shows and logs an exception that reaches the UI thread, and lets the program go on.
    /// </summary>
    public class CustomExceptionHandler
    {
        public void OnThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (DALROTIXInfo.CurrentLogger != null)
            {
                DALROTIXInfo.CurrentLogger.logCritical(e.Exception.ToString());
            }
            using (DALROTIXError errorForm = new DALROTIXError(e.Exception, "An unexpected error occurred"))
            {
                errorForm.ShowDialog();
            }
        }
    }
}
