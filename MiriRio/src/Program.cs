using System;
using System.Windows.Forms;

namespace MiriRio
{
    static class Program
    {
        /// <summary>
        /// The program's entry point: it runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Mono's WindowsFormsSynchronizationContext would post the continuation of the LED
            // board client's call, made on this thread, to this very thread, which waits for it
            // until the call times out. Without it the posts run on the thread pool; the program's
            // BackgroundWorker completion handlers are empty.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.Run(new Principale());
        }
    }
}
