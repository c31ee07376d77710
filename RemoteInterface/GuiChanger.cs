/*
 * Every helper wraps its change in a lambda for RunOnUiThread, which runs it at once on the form's
 * own thread and otherwise hands it to Invoke.
 */
using System;
using System.Windows.Forms;

namespace RemoteInterface
{
    /// <summary>
    /// Lets the polling thread change Form1's controls: each change runs on the form's UI thread.
    /// </summary>
    public static class GuiChanger
    {
        public static void ChangeTextBox(Form form, TextBox textBox, string text)
        {
            RunOnUiThread(form, () => textBox.Text = text);
        }

        public static void ChangeAxisValueControl(Form form, AxisValueControl axisControl, float value)
        {
            RunOnUiThread(form, () => axisControl.SetValue(value));
        }

        public static void ChangeIsEnabledState(Form form, Control control, bool isEnabled)
        {
            RunOnUiThread(form, () => control.Enabled = isEnabled);
        }

        public static void ChangeButtonText(Form form, Button button, string text)
        {
            RunOnUiThread(form, () => button.Text = text);
        }

        private static void RunOnUiThread(Form form, Action action)
        {
            // Before the form's handle exists InvokeRequired is false, so the action then runs on
            // the calling thread.
            if (form.InvokeRequired)
            {
                // Invoke waits until the UI thread has run the change, so the calling thread
                // blocks until then.
                form.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
