/*
 * A dialog built on OkCancelForm with one text box; stringData returns its text, which is empty
 * when nothing was typed.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Asks for the setup text to store for the patient.
    /// </summary>
    public class SetupData : OkCancelForm
    {
        public SetupData()
        {
            InitializeComponent();
        }

        public string stringData
        {
            get { return textSetup.Text; }
        }

        private void InitializeComponent()
        {
            this.textSetup = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textSetup
            // 
            this.textSetup.Location = new System.Drawing.Point(12, 12);
            this.textSetup.Name = "textSetup";
            this.textSetup.Size = new System.Drawing.Size(200, 21);
            // 
            // SetupData
            // 
            this.Controls.Add(this.textSetup);
            this.Name = "SetupData";
            this.Text = "Patient setup data";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TextBox textSetup;
    }
}
