using System;
using System.Windows.Forms;
using Noah4SampleModule;

namespace Tests
{
    /// <summary>
    /// The sample module's main window, shown, with its buttons clicked by name.
    /// </summary>
    public sealed class SampleModule : IDisposable
    {
        public readonly Noah4SampleMainForm Form = new Noah4SampleMainForm();

        public SampleModule()
        {
            Form.Show();
        }

        public TextBox Messages { get { return SampleFormTests.Find<TextBox>(Form, "messages"); } }

        public void Click(string button)
        {
            SampleFormTests.Find<Button>(Form, button).PerformClick();
            Application.DoEvents();
        }

        public string WaitFor(string text)
        {
            return Host.Pump(() => Messages.Text.Contains(text) ? Messages.Text : null, "message: " + text + "\n" + Messages.Text);
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
        }
    }
}
