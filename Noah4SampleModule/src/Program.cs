/*
 * Runs Noah4SampleMainForm as the main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace Noah4SampleModule
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Noah4SampleMainForm());
        }
    }
}
