/*
 * Lets tests reach any control on a form by name, searching nested containers, and checks that the
 * clear button empties the message box.
 */
using System.Linq;
using System.Windows.Forms;
using Noah4SampleModule;
using Xunit;

namespace Tests
{
    public class SampleFormTests
    {
        internal static T Find<T>(Form form, string name) where T : Control
        {
            // Single throws unless exactly one control in the tree has the name, so a missing or
            // repeated name fails the test.
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void ClearMessageBoxEmptiesTheBox()
        {
            using (Noah4SampleMainForm form = new Noah4SampleMainForm())
            {
                form.Show();
                TextBox messages = Find<TextBox>(form, "messages");
                messages.Text = "some line";
                Find<Button>(form, "btnMessageClear").PerformClick();
                Assert.Equal("", messages.Text);
            }
        }
    }
}
