/*
 * Main window; its constructor stores itself statically, so changeScreen, which replaces all
 * content with one filled screen, needs a window made first.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ExamView
{
    public class MasterWindow : Form
    {
        static MasterWindow instance;

        public MasterWindow()
        {
            instance = this;
            Text = "Exam";
            ClientSize = new Size(800, 600);
        }

        public static void changeScreen(Control screen)
        {
            instance.Controls.Clear();
            screen.Dock = DockStyle.Fill;
            instance.Controls.Add(screen);
        }
    }
}
