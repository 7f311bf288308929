/*
 * A small window that counts the answered questions in an attempts string and, on Submit, sends
 * the string through SubmissionsManager, reporting the outcome in its label.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ExamViewLibrary.Manager;

namespace ExamView
{
    public class SubmitExamScreen : Form
    {
        public bool resultSubmitted;

        readonly Label messageLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        readonly Button submitButton = new Button { Text = "Submit", Dock = DockStyle.Bottom, Height = 36 };

        public SubmitExamScreen(string attempts)
        {
            // E.g. "1:2,2:0," splits into "1:2" and "2:0", giving 1 of 2 answered; an empty string
            // gives one empty entry, counted as answered.
            string[] questions = attempts.TrimEnd(',').Split(',');
            int answered = questions.Count(q => !q.EndsWith(":0"));
            Text = "Submit Exam";
            ClientSize = new Size(420, 160);
            messageLabel.Text = "You answered " + answered + " of " + questions.Length + " questions. Submit your result?";
            submitButton.Click += (s, e) => SubmitResult(attempts, "Your Result Submitted");
            Controls.Add(messageLabel);
            Controls.Add(submitButton);
        }

        // Shows the message in this window: a modal box here would hold the exam timer's tick open.
        public void SubmitResult(string attempts, string message)
        {
            resultSubmitted = SubmissionsManager.Instance.SubmitResult(attempts);
            messageLabel.Text = resultSubmitted ? message : "Failed to submit the result. The server is offline, try again";
            // Submit stays enabled only after a failure, so the student can retry.
            submitButton.Enabled = !resultSubmitted;
            // When this is called before the window is shown, it shows the window so the outcome
            // is seen.
            if (!Visible)
            {
                Show();
            }
        }
    }
}
