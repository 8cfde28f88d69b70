/*
 * Starts the updater with up to two optional arguments: a download base URL, then a local folder
 * that holds the downloaded update set. A missing argument becomes an empty string. Main shows
 * UpdateForm, and once that window closes it disposes the shared log.
 */
using System;
using System.Windows.Forms;

namespace AutoUpdate
{
    static class Program
    {
        /// <summary>
        /// Shared log that the form's handlers write caught exceptions to.
        /// </summary>
        public static UpdateLog g_oUpdateLog=null;
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            g_oUpdateLog = new UpdateLog();
            string strUpdateDownUrl = string.Empty;
            string szUpdateTempFile = string.Empty;
            if (args.Length > 0)
            {
                strUpdateDownUrl = args[0];
            }

            if (args.Length > 1)
            {
                szUpdateTempFile = args[1];
            }
            Application.Run(new UpdateForm(strUpdateDownUrl, szUpdateTempFile));
            if (g_oUpdateLog != null)
            {
                g_oUpdateLog.Dispose();
            }
        }
    }
}
