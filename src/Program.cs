/*
 * Starts the program named by the first argument as a windowless child process on a separate
 * thread, first showing a blocking error dialog if that argument contains one of three marker
 * strings.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace RDServiceLaunchPad
{
    class Program
    {
        /// <summary>
        /// Start failures are swallowed, so a bad file name ends the thread silently.
        /// </summary>
        public static void  WorkThreadFunction(object filename)
        {
            try
            {

                Process p1 = new Process();
                p1.StartInfo.FileName = filename.ToString(); 
                p1.StartInfo.WorkingDirectory = System.Windows.Forms.Application.StartupPath;
                p1.StartInfo.CreateNoWindow = true;
                // CreateNoWindow takes effect only with shell execution off, so FileName must be
                // an executable.
                p1.StartInfo.UseShellExecute = false;
                p1.Start();
            }
            catch (Exception)
            {
            }

        }
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                if (args[0].Contains("DLL32ERROR"))
                {
                    System.Windows.Forms.MessageBox.Show("DLLs are not signed, Please reInstall RD Service to fix the issue...", "TMF20RDService");
                }
                else if (args[0].Contains("DLL64ERROR"))
                {
                    System.Windows.Forms.MessageBox.Show("DLLs are not signed, Please reInstall RD Service to fix the issue...", "TMF20RDService");
                }
                else if (args[0].Contains("JARERROR"))
                {
                    System.Windows.Forms.MessageBox.Show("Either Jar is not signed or invalid jar is in use, Please reInstall RD Service to fix the issue...", "TMF20RDService");
                }

                // The launch runs even after a dialog, using the whole argument as the file name.
                Thread inst = new Thread(new ParameterizedThreadStart(WorkThreadFunction));
                inst.Start(args[0]);
            }
        }
    }
}
