/*
 * Builds a fixed error window in code. Every constructor funnels into the three-argument one,
 * which shows the message and the exception's text in a read-only box above an OK button. It adds
 * a help provider only for a non-empty help namespace. Warning is a separate message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX
{
    /// <summary>
    /// The error dialog: the message, the exception's details, and help when a help file is named.
    /// </summary>
    public class DALROTIXError : Form
    {
        public DALROTIXError(string message)
            : this(message, null, null)
        {
        }

        public DALROTIXError(Exception exception, string message)
            : this(message, exception, null)
        {
        }

        public DALROTIXError(string message, Exception exception)
            : this(message, exception, null)
        {
        }

        public DALROTIXError(string message, Exception exception, string helpNamespace)
        {
            Text = "Error";
            ClientSize = new Size(480, 260);
            StartPosition = FormStartPosition.CenterParent;
            TextBox details = new TextBox();
            details.Multiline = true;
            details.ReadOnly = true;
            details.ScrollBars = ScrollBars.Vertical;
            details.Dock = DockStyle.Fill;
            // A null exception adds nothing after the two line breaks, because concatenating null
            // gives an empty string.
            details.Text = message + Environment.NewLine + Environment.NewLine + exception;
            Button ok = new Button();
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Dock = DockStyle.Bottom;
            Controls.Add(details);
            Controls.Add(ok);
            AcceptButton = ok;
            if (!string.IsNullOrEmpty(helpNamespace))
            {
                HelpProvider help = new HelpProvider();
                help.HelpNamespace = helpNamespace;
                help.SetShowHelp(this, true);
            }
        }

        public static void Warning(string message)
        {
            // The caption is the application name once DALROTIXInfo.CurrentInfo exists, and
            // Warning before that.
            MessageBox.Show(message, DALROTIXInfo.CurrentInfo == null ? "Warning" : DALROTIXInfo.CurrentInfo.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
