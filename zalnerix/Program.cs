/*
 * Starts the Windows Forms app with a Serilog logger that writes to the main window's log grid,
 * installs handlers for unhandled exceptions, then runs the main form. Both handlers sort an
 * exception the same way: a FileNotFoundException whose message contains both "Communication" and
 * "null" gets a hint naming the program folder for Communication.dll, other file-not-found and
 * file-load errors show only their message, and anything else shows message plus stack trace.
 * Either handler then ends the process with exit code 1.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Serilog;
using zalnerix.View;


namespace zalnerix
{
    internal static class Program
    {
        /// <summary>
        ///     The main entry point for the application.
        /// </summary>
        [STAThread]
        private static void Main() {
            // Every Log.* event of the program shows as a row in the main window's log grid.
            Log.Logger = new LoggerConfiguration().MinimumLevel.Verbose().WriteToGridView().CreateLogger();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With CatchException set on the next line, exceptions thrown on the UI thread reach
            // this handler instead of the default dialog.
            Application.ThreadException += onUIThreadException;
            // Must run before Application.Run creates the first window, since the mode can't be
            // changed once a window exists.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // Covers exceptions from non-UI threads, which ThreadException never sees.
            AppDomain.CurrentDomain.UnhandledException += onUnhandledException;

            Application.Run(new MainForm());
        }

        private static void onUIThreadException(object sender, ThreadExceptionEventArgs e) {
            try {
                var exception = e.Exception;
                var exceptionType = exception.GetType();

                // Compares the exact type, so a type derived from FileNotFoundException falls to
                // the generic branch.
                if (exceptionType == typeof(FileNotFoundException)) {
                    if (exception.Message.Contains("Communication") && exception.Message.Contains("null"))
                        showCommunicationMissingexception(exception);
                    else
                        MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (exceptionType == typeof(FileLoadException))
                    MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(e.Exception.Message + "\n" + e.Exception.StackTrace,
                                    "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch { }
            finally {
                // Running in finally means the process exits even if MessageBox.Show throws,
                // because the empty catch swallows that failure.
                Environment.Exit(1);
            }
        }

        private static void onUnhandledException(object sender, UnhandledExceptionEventArgs e) {
            try {
                // If ExceptionObject is not an Exception, this cast throws, the empty catch takes
                // it, and the process exits without a message.
                var exception     = (Exception)e.ExceptionObject;
                var exceptionType = exception.GetType();

                if (exceptionType == typeof(FileNotFoundException)) {
                    if (exception.Message.Contains("Communication") && exception.Message.Contains("null"))
                        showCommunicationMissingexception(exception);
                    else
                        MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else if (exceptionType == typeof(FileLoadException))
                    MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                else
                    MessageBox.Show(exception.Message + "\n" + exception.StackTrace,
                                    "Unknown Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch { }
            finally {
                Environment.Exit(1);
            }
        }

        private static void showCommunicationMissingexception(Exception exception) {
            // The folder shown is the directory of the running executable's assembly file.
            MessageBox.Show("Add the newest Velmeto Elektronik Communication.dll to the following path: \n"
                            + Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\n \n"
                            + exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }
}
