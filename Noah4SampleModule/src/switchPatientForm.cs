/*
 * A dialog built on OkCancelForm with one number box limited to 0 to 10; NumberOfActions returns
 * its value as an int.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Asks whether the module accepts the patient switch, and how many actions it adds first.
    /// </summary>
    public class switchPatientForm : OkCancelForm
    {
        public switchPatientForm()
        {
            InitializeComponent();
        }

        public int NumberOfActions
        {
            get { return (int)numberOfActions.Value; }
        }

        private void InitializeComponent()
        {
            this.numberOfActions = new System.Windows.Forms.NumericUpDown();
            this.SuspendLayout();
            // 
            // numberOfActions
            // 
            this.numberOfActions.Location = new System.Drawing.Point(12, 12);
            this.numberOfActions.Name = "numberOfActions";
            this.numberOfActions.Size = new System.Drawing.Size(200, 21);
            this.numberOfActions.Maximum = 10;
            // 
            // switchPatientForm
            // 
            this.Controls.Add(this.numberOfActions);
            this.Name = "switchPatientForm";
            this.Text = "Switch patient: actions to add";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NumericUpDown numberOfActions;
    }
}
