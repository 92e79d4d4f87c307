using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the next modal window that opens: a timer waits for it and hands it to the answer,
    /// which must close it, so that no test waits on a window.
    /// </summary>
    public static class Dialogs
    {
        public static void Answer(Action<Form> answer)
        {
            List<Form> before = Application.OpenForms.Cast<Form>().ToList();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && !before.Contains(form));
                if (dialog != null)
                {
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>The control named <paramref name="name"/> anywhere on the form.</summary>
        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }
    }
}
