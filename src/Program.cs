/*
 * Runs MainWindow as the application's main form on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace MBOXConverterWizard
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new MainWindow());
        }
    }
}
