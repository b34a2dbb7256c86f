using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace LantaRa.Tests
{
    /// <summary>
    /// Runs code that shows a modal window and, from a timer in that window's message loop, hands
    /// each window opened to a handler, then closes it if the handler left it open.
    /// </summary>
    public static class ModalDialogs
    {
        public static T Run<T>(Func<T> showsDialog, Action<Form> handleDialog)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    handleDialog(form);
                    if (!form.IsDisposed && form.Visible)
                        form.Close();
                }
            };
            timer.Start();
            try
            {
                return showsDialog();
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// The text a message box shows, read from the strings its form holds.
        /// </summary>
        public static string MessageText(Form messageBox)
        {
            return string.Join("\n", messageBox.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                                               .Where(f => f.FieldType == typeof(string))
                                               .Select(f => (string)f.GetValue(messageBox)));
        }
    }
}
