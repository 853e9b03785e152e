/*
 * Starts the application. On the first run it offers to register the .YSPRJ and .YMT extensions.
 * It then creates the shared FTDI object and builds the main MDI window. When a file path is
 * passed, it opens that file as a project or as a music track before entering the message loop.
 * Settings are saved after the first-run prompts and again when the main window closes. Any
 * exception that reaches Main ends the run with a crash report in CrashLog.txt and a message box.
 */
using System;
using System.Collections.Generic;
using FTD2XX_NET;
using System.Windows.Forms;
using System.IO;

namespace YAABStudio
{
    static class Program
    {
        /// <summary>
        /// Created in Main before any form exists; it is public static so other code can reach it.
        /// </summary>
        public static FTDI ftdi;
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] argv)
        {
            try
            {
                DialogResult result;
                frmMDIMain main;


                // The flag is cleared only after both prompts and saved at once, so a crash during
                // the prompts brings them back on the next start.
                if (Properties.Settings.Default.FirstStartup)
                {
                    if (!Extensions.IsAssociated(".YSPRJ"))
                    {
                        result = MessageBox.Show("Do you want to associate .YSPRJ with YAAB Studio?", "YAAB Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    else
                    {
                        result = MessageBox.Show(".YSPRJ is currently associated with a program, do you want to associate it with YAAB Studio?", "YAAB Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    if (result == DialogResult.Yes)
                    {
                        // Registration errors are caught here, so a failed association only warns
                        // and start-up continues.
                        try
                        {
                            Extensions.Associate(".YSPRJ", "Alvinor.YAABStudioProject", "YAAB Studio Project", null, Application.ExecutablePath);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Cannot associate .ysprj - you might not have Administrator privileges", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }


                    if (!Extensions.IsAssociated(".YMT"))
                    {
                        result = MessageBox.Show("Do you want to associate .YMT with YAAB Studio?", "YAAB Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    else
                    {
                        result = MessageBox.Show(".YMT is currently associated with a program, do you want to associate it with YAAB Studio?", "YAAB Studio", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }

                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            Extensions.Associate(".YMT", "Alvinor.YAABStudioTrack", "YAAB Studio Track", null, Application.ExecutablePath);
                        }
                        catch (Exception)
                        {
                            MessageBox.Show("Cannot associate .ymt - you might not have Administrator privileges", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }

                    Properties.Settings.Default.FirstStartup = false;
                    Properties.Settings.Default.Save();
                }

                ftdi = new FTDI();

                // Both calls come before any form is created; SetCompatibleTextRenderingDefault
                // throws once a window exists.
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                main = new frmMDIMain();

                // Only the first argument is used, and its extension is lowered before comparing.
                // Other extensions open just the main window.
                if (argv.Length > 0)
                {
                    if (Path.GetExtension(argv[0]).ToLower() == ".ysprj")
                    {

                        // These calls fill the main window before Application.Run shows it.
                        main.CurrentProject = new YAABProject(argv[0]);
                        main.ProjectFile = argv[0];
                        main.FillTree();
                        main.UpdateTitlebar();
                        main.AddToLastProjects(main.ProjectFile);
                        main.UpdateLastProjects();
                    }
                    else if (Path.GetExtension(argv[0]).ToLower() == ".ymt")
                    {
                        frmComposer c = new frmComposer();

                        c.track = new MusicTrack();
                        c.TrackFilename = argv[0];
                        c.track.LoadFromXML(c.TrackFilename);

                        c.FillList();
                        c.UpdateTitlebar();

                        // The main window is shown first so the composer can become its MDI child.
                        // LoadFromXML has already run, so a bad track file ends in the crash
                        // handler instead of an open window.
                        main.Show();
                        c.MdiParent = main;
                        c.Show();
                    }
                }

                // Run blocks until the main window closes, and the settings are saved only on a
                // normal return.
                Application.Run(main);
                Properties.Settings.Default.Save();
            }
            catch (Exception e)
            {
                try
                {
                    String Trace;

                    Trace = "";

                    Trace += "----- System ------\r\n";
                    Trace += "Application: " + Application.ExecutablePath + "\r\n";
                    Trace += "Date/time: " + DateTime.Now.ToString() + "\r\n";
                    Trace += "Username: " + Environment.UserName + "\r\n";
                    Trace += "Domain: " + Environment.UserDomainName + "\r\n";
                    Trace += "Operating System: " + Environment.OSVersion.ToString() + "\r\n";
                    Trace += "\r\n----- Exception -----\r\n";
                    Trace += "Message: " + e.Message + "\r\n";
                    Trace += "Source: " + e.Source + "\r\n";
                    Trace += "\r\n----- Stack trace -----\r\n";
                    Trace += e.StackTrace;

                    // The relative path puts the log in the current working directory, and
                    // FileMode.Create replaces an earlier log.
                    FileStream fs = new FileStream("CrashLog.txt", FileMode.Create, FileAccess.Write);
                    StreamWriter sw = new StreamWriter(fs);

                    sw.Write(Trace);
                    sw.Flush();

                    fs.Flush();
                    fs.Close();

                    MessageBox.Show("A fatal error has occured in the application. An error report has been generated in CrashLog.txt", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
                catch (Exception)
                {
                    // If the log cannot be written, only this second message reports the failure.
                    MessageBox.Show("A fatal error has occured in the application, and another one while generating the error report.", "YAAB Studio", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
