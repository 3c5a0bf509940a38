using System;
using System.Windows.Forms;

namespace TordeTor
{
    static class Program
    {
        /// <summary>
        /// Opens the main window. It is registered as a message filter, so its keys work whichever
        /// control has the focus.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            MainForm form = new MainForm();
            Application.AddMessageFilter(form);
            Application.Run(form);
        }
    }
}
