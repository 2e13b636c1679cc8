// Stand-in for the companion validation utility, which is not part of this code: a window that
// says what it is.
using System;
using System.Windows.Forms;

namespace ValidationUtility
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form window = new Form();
            window.Text = "Validation Utility (stand-in)";
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            label.Text = "Stand-in for the validation utility, started by the configuration utility.";
            window.Controls.Add(label);
            Application.Run(window);
        }
    }
}
