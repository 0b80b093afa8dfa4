/*
 * A dialog built on OkCancelForm with three number boxes, each limited to 0 to 32767, and an
 * all-formats check box; after OK the caller reads the code, format, extended format and check
 * state.
 */
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Asks for the data type to filter the sessions by: code, format or all formats, and the
    /// extended format.
    /// </summary>
    public class DataType : OkCancelForm
    {
        public DataType()
        {
            InitializeComponent();
        }

        public short Code
        {
            // The box holds a decimal, which is cut to a short; Maximum 32767 keeps every value in
            // range.
            get { return (short)numCode.Value; }
        }

        public bool RetriveAll
        {
            get { return checkAllFormats.Checked; }
        }

        public short Format
        {
            get { return (short)numFormat.Value; }
        }

        public short FormatExt
        {
            get { return (short)numFormatExt.Value; }
        }

        private void InitializeComponent()
        {
            this.numCode = new System.Windows.Forms.NumericUpDown();
            this.numFormat = new System.Windows.Forms.NumericUpDown();
            this.numFormatExt = new System.Windows.Forms.NumericUpDown();
            this.checkAllFormats = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // numCode
            // 
            this.numCode.Location = new System.Drawing.Point(12, 12);
            this.numCode.Maximum = 32767;
            this.numCode.Name = "numCode";
            this.numCode.Size = new System.Drawing.Size(60, 20);
            this.numCode.Value = 1;
            // 
            // numFormat
            // 
            this.numFormat.Location = new System.Drawing.Point(82, 12);
            this.numFormat.Maximum = 32767;
            this.numFormat.Name = "numFormat";
            this.numFormat.Size = new System.Drawing.Size(60, 20);
            this.numFormat.Value = 100;
            // 
            // numFormatExt
            // 
            this.numFormatExt.Location = new System.Drawing.Point(152, 12);
            this.numFormatExt.Maximum = 32767;
            this.numFormatExt.Name = "numFormatExt";
            this.numFormatExt.Size = new System.Drawing.Size(60, 20);
            // 
            // checkAllFormats
            // 
            this.checkAllFormats.Location = new System.Drawing.Point(222, 12);
            this.checkAllFormats.Name = "checkAllFormats";
            this.checkAllFormats.Size = new System.Drawing.Size(90, 20);
            this.checkAllFormats.Text = "All formats";
            // 
            // DataType
            // 
            this.ClientSize = new System.Drawing.Size(324, 80);
            this.Controls.Add(this.numCode);
            this.Controls.Add(this.numFormat);
            this.Controls.Add(this.numFormatExt);
            this.Controls.Add(this.checkAllFormats);
            this.Name = "DataType";
            this.Text = "Code, format, extended format";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.NumericUpDown numCode;
        private System.Windows.Forms.NumericUpDown numFormat;
        private System.Windows.Forms.NumericUpDown numFormatExt;
        private System.Windows.Forms.CheckBox checkAllFormats;
    }
}
