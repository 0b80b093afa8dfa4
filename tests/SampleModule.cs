using System;
using System.Collections.Generic;
using System.Linq;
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

        private readonly Queue<Action<Form>> _answers = new Queue<Action<Form>>();
        private readonly System.Threading.Timer _timer;

        public SampleModule()
        {
            Form.Show();
            // Dialogs may be shown by the host's callbacks on other threads, so they are looked for
            // from a thread of their own and answered on their own thread.
            _timer = new System.Threading.Timer(state => AnswerOpenDialog(), null, 100, 100);
        }

        private void AnswerOpenDialog()
        {
            lock (_answers)
            {
                try
                {
                    Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f != Form && f.Visible && f.IsHandleCreated);
                    if (dialog != null && _answers.Count > 0 && dialog.Controls.OfType<Button>().Any())
                        dialog.BeginInvoke(_answers.Dequeue(), dialog);
                }
                catch (InvalidOperationException)
                {
                }
            }
        }

        /// <summary>
        /// Answers the next dialog or message box: sets its controls, then clicks the button.
        /// </summary>
        public void Answer(string button, Action<Form> setup = null)
        {
            Action<Form> answer = dialog =>
            {
                if (setup != null)
                    setup(dialog);
                dialog.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
            };
            lock (_answers)
                _answers.Enqueue(answer);
        }

        /// <summary>
        /// Answers the next file dialog with the file's path.
        /// </summary>
        public void AnswerFile(string path)
        {
            Answer("Open", d => d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path);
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
            _timer.Dispose();
            Form.Close();
            Form.Dispose();
        }
    }
}
