/*
 * Entry point that turns on visual styles and GDI+ text rendering, then runs the main form until
 * it closes.
 */
using System;
using System.Windows.Forms;

namespace Time_Coordinator
{
    static class Program
    {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new main());
        }
    }
}
