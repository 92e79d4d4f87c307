/*
 * Drives Password.Authorize through its dialog. The unchanged supervisor value passes with no
 * handler queued. A matching typed password passes, and a wrong one brings a warning and fails.
 */
using System.Windows.Forms;
using DALROTIX;
using DALROTIX.Quick;
using Xunit;

namespace Tests
{
    public class PasswordTests
    {
        [Fact]
        public void AuthorizeLetsInTheSupervisorPasswordAndRefusesAnother()
        {
            using (Company company = new Company())
            {
                TalvoRoParm parm = company.Parm();
                Assert.True(Password.Authorize(parm.supervisor));
                parm.supervisor.Value = "rose";

                // The handler is queued before Authorize opens its modal dialog. The warning
                // handler is queued before the click, so the warning that follows finds it.
                Dialogs.Answer(dialog =>
                {
                    Dialogs.Find<TextBox>(dialog, "txtPassword0").Text = "rose";
                    dialog.AcceptButton.PerformClick();
                });
                Assert.True(Password.Authorize(parm.supervisor));

                Dialogs.Answer(dialog =>
                {
                    Dialogs.Find<TextBox>(dialog, "txtPassword0").Text = "tulip";
                    Dialogs.Answer(warning => warning.Close());
                    dialog.AcceptButton.PerformClick();
                });
                Assert.False(Password.Authorize(parm.supervisor));
            }
        }
    }
}
