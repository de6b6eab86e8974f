/*
 * Runs a background thread that saves the current project to its existing file name at a set
 * interval. Enable starts the thread, and Disable interrupts it and waits for it to end. Only one
 * thread is kept, held in a static field.
 */
namespace Norvovex.Components
{
    using Norvovex.Properties;
    using System;
    using System.Threading;

    internal static class AutosaveController
    {
        private static Thread currentRunningThread;

        private static void ThreadFunction()
        {
            while (true)
            {
                try
                {
                    // The interval setting is in minutes, so a value of 5 gives 5*60*1000 = 300000
                    // ms. Disable's Interrupt wakes this sleep, which ends the loop.
                    Thread.Sleep(Settings.Default.Autosave_TimeInterval * 60 * 1000);
                }
                catch (ThreadInterruptedException)
                {
                    // Join thread.
                    break;
                }

                if (ProjectManager.Instance != null)
                {
                    string fileName = ProjectManager.Instance.FileName;
                    // A project with no file name is skipped, so autosave only writes to a file
                    // that has already been chosen.
                    if (!String.IsNullOrEmpty(fileName))
                    {
                        ProjectManager.Instance.SaveProject(fileName, false);
                    }
                }
            }
        }

        internal static void Enable()
        {
            // Calling Enable twice leaves the first thread running and starts no second one.
            if (currentRunningThread == null)
            {
                currentRunningThread = new Thread(ThreadFunction);
                currentRunningThread.Start();
            }
        }

        internal static void Disable()
        {
            if (currentRunningThread != null)
            {
                currentRunningThread.Interrupt();
                // If the thread is in the middle of a save, the interrupt takes effect when it
                // next blocks. Join waits for the loop to exit before the field is cleared.
                currentRunningThread.Join();

                currentRunningThread = null;
            }
        }
    }
}
