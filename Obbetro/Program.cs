using System;
using System.Windows.Forms;

namespace Obbetro
{
    static class Program
    {
        /// <summary>
        /// Loads Brokers\&lt;broker&gt;\settings.txt for the broker named by the first argument
        /// (default "demo", the folder that ships) and opens the login window.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Global.SetClientVariables(args.Length > 0 ? args[0] : "demo");
            Application.Run(new Forms.BackendLogin());
        }
    }
}
