/*
 * A dialog built on OkCancelForm with one text box; textBox1 is public so the caller reads the
 * identification after OK.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Asks for a patient identification.
    /// </summary>
    public class PutIdentification : OkCancelForm
    {
        public PutIdentification()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(12, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(200, 21);
            // 
            // PutIdentification
            // 
            this.Controls.Add(this.textBox1);
            this.Name = "PutIdentification";
            this.Text = "Identification";
            this.ResumeLayout(false);
        }

        public System.Windows.Forms.TextBox textBox1;
    }
}
