/*
 * Guards protected work behind the supervisor password and lets the password be set or changed.
 * Authorize lets anyone through when the setting is off or its text is empty; otherwise it shows a
 * masked dialog and compares what is typed. Maintenance calls Authorize first, so the current
 * password must be given before a new one is taken. Both use Ask, which builds a modal form at run
 * time and returns the typed texts in caption order, or null on cancel. The new password is set
 * only on the ParmletAuthorize, and nothing here calls its Write.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DALROTIX
{
    /// <summary>
    /// The supervisor password: asked for before protected work, and set or changed here.
    /// </summary>
    public static class Password
    {
        /// <summary>
        /// True when no password is set, or when the one typed is the supervisor's.
        /// </summary>
        public static bool Authorize(ParmletAuthorize supervisor)
        {
            // An enabled setting with empty text counts as no password, so no dialog is shown.
            if (!supervisor.Enabled || supervisor.ParmValue.Length == 0)
            {
                return true;
            }
            string[] typed = Ask("Supervisor password", "Password");
            if (typed == null)
            {
                return false;
            }
            // The comparison is exact and case-sensitive, with no trimming.
            if (typed[0] != supervisor.ParmValue)
            {
                DALROTIXError.Warning("The password is not correct");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets or changes the password, after the current one; a blank new password removes it.
        /// </summary>
        public static void Maintenance(ParmletAuthorize supervisor)
        {
            if (!Authorize(supervisor))
            {
                return;
            }
            string[] typed = Ask("Change supervisor password", "New password", "Confirm new password");
            if (typed == null)
            {
                return;
            }
            // When the two boxes differ, the setting is left as it was.
            if (typed[0] != typed[1])
            {
                DALROTIXError.Warning("The two passwords are not the same; the password is not changed");
                return;
            }
            // Setting Value already sets Enabled from whether the text is blank, and the next line
            // gives the same result. Typing nothing in both boxes clears the text and turns the
            // check off.
            supervisor.Value = typed[0];
            supervisor.Enabled = typed[0].Length > 0;
        }

        /// <summary>The texts typed in a dialog with one masked box per caption, or null when it is cancelled.</summary>
        private static string[] Ask(string title, params string[] captions)
        {
            using (Form dialog = new Form())
            {
                dialog.Text = title;
                dialog.FormBorderStyle = FormBorderStyle.FixedDialog;
                dialog.StartPosition = FormStartPosition.CenterParent;
                // The height grows by 30 per box. With two captions the form is 300 by 100, and
                // the buttons sit at 10+30*2=70.
                dialog.ClientSize = new Size(300, 40 + 30 * captions.Length);
                TextBox[] boxes = new TextBox[captions.Length];
                for (int i = 0; i < captions.Length; i++)
                {
                    Label caption = new Label();
                    caption.Text = captions[i];
                    caption.SetBounds(10, 12 + 30 * i, 130, 20);
                    boxes[i] = new TextBox();
                    boxes[i].Name = "txtPassword" + i;
                    boxes[i].UseSystemPasswordChar = true;
                    boxes[i].SetBounds(145, 10 + 30 * i, 145, 20);
                    dialog.Controls.Add(caption);
                    dialog.Controls.Add(boxes[i]);
                }
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.SetBounds(130, 10 + 30 * captions.Length, 75, 23);
                Button cancel = new Button();
                cancel.Text = "Cancel";
                cancel.DialogResult = DialogResult.Cancel;
                cancel.SetBounds(215, 10 + 30 * captions.Length, 75, 23);
                dialog.Controls.Add(ok);
                dialog.Controls.Add(cancel);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                // The texts come back in caption order, so typed[0] is the first box.
                return Array.ConvertAll(boxes, box => box.Text);
            }
        }
    }
}
