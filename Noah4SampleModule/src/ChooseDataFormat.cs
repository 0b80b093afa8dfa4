/*
 * A dialog built on OkCancelForm that lists the given format numbers in a drop-down and returns
 * the chosen one.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Lets the user pick one of the given data formats.
    /// </summary>
    public class ChooseDataFormat : OkCancelForm
    {
        public ChooseDataFormat(int[] formats)
        {
            InitializeComponent();
            foreach (int format in formats)
                this.comboFormat.Items.Add(format);
            // The first format starts selected, so formats needs at least one entry and Format
            // always has an item to read.
            this.comboFormat.SelectedIndex = 0;
        }

        public short Format
        {
            // SelectedItem holds a boxed int, so it is unboxed to int before narrowing to short.
            get { return (short)(int)comboFormat.SelectedItem; }
        }

        private void InitializeComponent()
        {
            this.comboFormat = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboFormat
            // 
            this.comboFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFormat.Location = new System.Drawing.Point(12, 12);
            this.comboFormat.Name = "comboFormat";
            this.comboFormat.Size = new System.Drawing.Size(200, 21);
            // 
            // ChooseDataFormat
            // 
            this.Controls.Add(this.comboFormat);
            this.Name = "ChooseDataFormat";
            this.Text = "Choose data format";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox comboFormat;
    }
}
