/*
 * A question dialog built on OkCancelForm; the caller reads the answer from the DialogResult set
 * by OK or Cancel.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Asks whether the module accepts the host's request to disconnect.
    /// </summary>
    public class disconnectForm : OkCancelForm
    {
        public disconnectForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelQuestion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelQuestion
            // 
            this.labelQuestion.Location = new System.Drawing.Point(12, 12);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(200, 21);
            this.labelQuestion.Text = "Accept to disconnect from Noah?";
            // 
            // disconnectForm
            // 
            this.Controls.Add(this.labelQuestion);
            this.Name = "disconnectForm";
            this.Text = "Disconnect";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labelQuestion;
    }
}
