/*
 * Builds the exam page from a Paper: one group box per question with a radio button per option,
 * under a bar holding the paper info, the time label and the submit button. Choosing an option
 * writes its 1-based number into the question's status and rebuilds the attempts string in
 * SubmissionsManager. It also zeroes studentAction_time, so the progress goes out on the next
 * send. This class only declares the static timer and the time fields.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExamView.Exam;
using ExamViewLibrary.Manager;
using MyLibrary.Model;

namespace ExamView
{
    public class ExamScreen : UserControl
    {
        public static Timer examTimer;
        /// <summary>Seconds until the progress is sent again; 0 sends it on the next tick.</summary>
        public static int studentAction_time;

        public Button submitExamButton = new Button { Text = "Submit Exam", Enabled = false, Dock = DockStyle.Right, Width = 120 };
        public Label timeLabel = new Label { Dock = DockStyle.Left, Width = 120, Font = new Font(FontFamily.GenericSansSerif, 14), TextAlign = ContentAlignment.MiddleLeft };
        public int timeLeft_seconds;
        public int totalTimeinSeconds;
        public bool isExamFinish;

        readonly Paper paper;

        public ExamScreen(Paper paper, ExamMode mode, ExamLoadType loadType)
        {
            this.paper = paper;
            FlowLayoutPanel questions = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            int number = 1;
            foreach (Question question in paper.Questions)
            {
                // Height grows with the options, e.g. four options give 30 + 96 = 126.
                GroupBox box = new GroupBox { Text = number++ + ". " + question.text, Width = 740, Height = 30 + 24 * question.options.Count };
                for (int k = 1; k <= question.options.Count; k++)
                {
                    // A per-iteration copy of k; capturing k itself would give every handler the
                    // loop's final value, Count + 1.
                    int choice = k;
                    // A recovered paper's saved status checks the matching button, so earlier
                    // answers show again.
                    RadioButton option = new RadioButton { Text = question.options[k - 1], Checked = question.status == k, Location = new Point(15, 24 * k - 4), AutoSize = true };
                    option.CheckedChanged += (s, e) =>
                    {
                        // CheckedChanged also fires on the button being unchecked; only the newly
                        // checked one records its choice.
                        if (!option.Checked) return;
                        question.status = choice;
                        SubmissionsManager.Instance.attempts = converAttemptsIntoString();
                        studentAction_time = 0;
                    };
                    box.Controls.Add(option);
                }
                questions.Controls.Add(box);
            }

            Panel top = new Panel { Dock = DockStyle.Top, Height = 36 };
            top.Controls.Add(new Label { Text = paper.paperInfo, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            top.Controls.Add(timeLabel);
            top.Controls.Add(submitExamButton);
            // The Fill panel is added before the Top bar because docking lays out the last-added
            // control first.
            Controls.Add(questions);
            Controls.Add(top);
            // Set at once, so a send or submit before any click still lists every question with
            // status 0.
            SubmissionsManager.Instance.attempts = converAttemptsIntoString();
        }

        /// <summary>"id:status," for every question in the order shown.</summary>
        public string converAttemptsIntoString()
        {
            // E.g. ids 3, 2, 1 with statuses 1, 0, 0 give "3:1,2:0,1:0,", trailing comma included.
            return string.Concat(paper.Questions.Select(q => q.id + ":" + q.status + ","));
        }
    }
}
