using System;
using System.Windows.Forms;
using ExamView;
using StudentAppFinal.Exam;

namespace StudentAppFinal
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Mono's WCF client may hand part of a call to the UI thread's synchronization context while that
            // thread waits for the call; without such a context the screens' service calls can't block themselves.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            Application.EnableVisualStyles();
            MasterWindow window = new MasterWindow();
            MasterWindow.changeScreen(new LoginScreen());
            Application.Run(window);
        }
    }
}
