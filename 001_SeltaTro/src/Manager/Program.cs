/*
 * Starts the Manager desktop app. It opens the event log, hooks a process-wide handler for
 * unhandled errors, registers the VistaDB5 provider with the Devart provider manager if needed,
 * then runs MainForm. Failures while logging or registering the provider are only traced, so
 * startup goes on. An error that escapes Application.Run is logged and shown, and Main then
 * returns.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Devart.Data.Universal;
using MyVistaDBProvider;
namespace Manager
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // If the event log cannot start, the error goes only to Trace and startup continues.
            try
            {
                EventLogger.StartLog();
                EventLogger.LogInfo("SolleNia Unattended Manager Starting");
            }
            catch (Exception e)
            { Trace.WriteLine(e.ToString()); }
            AppDomain currentDomain = AppDomain.CurrentDomain;
            // Hooked before the provider and form are set up, so later startup errors on other
            // threads also reach MyHandler.
            currentDomain.UnhandledException += new UnhandledExceptionEventHandler(MyHandler);

            try
            {
                // Registers only when no VistaDB5 provider is known yet, so an existing
                // registration is kept.
                if (ProviderManager.GetProvider("VistaDB5") is null)
                {
                    ProviderManager.Register(new MyVistaDBProvider.MyVistaDBProvider());
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.ToString());
            }
            
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Errors thrown on the UI thread during Run reach ThreadHandler, and Manager goes on;
                // other threads reach MyHandler.
                Application.ThreadException += new ThreadExceptionEventHandler(ThreadHandler);
                Application.Run(new MainForm());
            }
            catch (Exception e)
            {
                EventLogger.LogError(e);
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Shows an error that a menu, button or other UI event raised, and lets the user go on.
        /// </summary>
        static void ThreadHandler(object sender, ThreadExceptionEventArgs args)
        {
            EventLogger.LogError(args.Exception);
            MessageBox.Show(args.Exception.Message);
        }
        static void MyHandler(object sender, UnhandledExceptionEventArgs args)
        {
            try
            {
                EventLogger.LogError(args.ExceptionObject.ToString());
                MessageBox.Show(args.ExceptionObject.ToString());
                // If ExceptionObject is not an Exception, this cast throws, and the catch below
                // shows that error instead.
                Exception e = (Exception)args.ExceptionObject;
                Console.WriteLine("MyHandler caught : " + e.Message);
                Console.WriteLine("Runtime terminating: {0}", args.IsTerminating);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
        }
    }
}
