/*
 * A dialog built on OkCancelForm that lists the given module names in a drop-down list that cannot
 * be typed into.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Noah4SampleModule
{
    /// <summary>
    /// Lets the user pick one of the registered modules by name.
    /// </summary>
    public class SelectModule : OkCancelForm
    {
        public SelectModule(IEnumerable<string> moduleNames)
        {
            InitializeComponent();
            foreach (string name in moduleNames)
                this.comboModules.Items.Add(name);
            // With no names nothing is selected, and ModuleName then returns null.
            if (this.comboModules.Items.Count > 0)
                this.comboModules.SelectedIndex = 0;
        }

        public string ModuleName
        {
            get { return (string)comboModules.SelectedItem; }
        }

        private void InitializeComponent()
        {
            this.comboModules = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // comboModules
            // 
            this.comboModules.Location = new System.Drawing.Point(12, 12);
            this.comboModules.Name = "comboModules";
            this.comboModules.Size = new System.Drawing.Size(200, 21);
            this.comboModules.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // 
            // SelectModule
            // 
            this.Controls.Add(this.comboModules);
            this.Name = "SelectModule";
            this.Text = "Select module";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ComboBox comboModules;
    }
}
