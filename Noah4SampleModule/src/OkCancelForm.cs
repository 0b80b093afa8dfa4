/*
 * A fixed-border base dialog whose constructor places OK and Cancel at y = 45 in a 224 by 80
 * client area. A derived dialog's constructor body runs after this one, so its InitializeComponent
 * adds controls on top of these buttons and may widen the client area. OK and Cancel are also the
 * accept and cancel buttons, so Enter and Escape close the dialog with the matching DialogResult.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// A dialog with OK and Cancel below the controls that a derived dialog adds above y = 45.
    /// </summary>
    public class OkCancelForm : Form
    {
        public OkCancelForm()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            // Derived dialogs place their controls at y = 12, above this row.
            this.btnOK.Location = new System.Drawing.Point(12, 45);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(95, 23);
            this.btnOK.Text = "OK";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(117, 45);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 23);
            this.btnCancel.Text = "Cancel";
            // 
            // OkCancelForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(224, 80);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
