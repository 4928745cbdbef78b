using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace VelsaLin
{
    /// <summary>
    /// Entry point that allows only one running instance.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Checking for multiple running instances
            Process priorProcess = PriorProcess();
            // A second launch only shows a warning and exits before any form is created.
            if (priorProcess != null)
            {
                MessageBox.Show("Gridlane Emulator Standard Edition is already running!",
                                "Gridlane Emulator",
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning);
                return;
            }

            // Visual styles must be enabled before the first form is created to take effect.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

        // To detect redundant instances
        private static Process PriorProcess()
        {
            Process curr = Process.GetCurrentProcess();

            Process[] procs = Process.GetProcessesByName(curr.ProcessName);

            foreach (Process p in procs)
            {
                // The current process is also in the list, so it is skipped by Id.
                if ((p.Id != curr.Id) && (p.ProcessName == curr.ProcessName))
                {
                    return p; // Return the other process instance.
                }
            }

            return null; // The other process instance was not found.
        }
    }
}
