/*
 * xUnit tests. One class starts a service host from data.xml once and drives the real screens
 * through it; the other tests the attempts string and the shuffle with no server. Each server test
 * gets a new, shown MasterWindow pointed at the server, and on dispose it stops the exam timer and
 * closes every open form. Timer-driven behaviour is awaited by pumping the message loop, and modal
 * dialogs are answered by a polling timer. Parallel runs are disabled because the tests share
 * singletons, the static timer and one server.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using ExamView;
using ExamView.Exam;
using ExamViewLibrary.Manager;
using ExamViewLibrary.Models;
using MyLibrary.Model;
using MyLibrary.Utilities;
using StudentAppFinal.Exam;
using StudentAppFinal.Manager;
using StudentAppFinal.InvigilatorAuthenticationService;
using StudentAppFinal.Managers;
using StudentAppFinal.PaperService;
using StudentAppFinal.RegisterService;
using StudentAppFinal.ServerGeneralService;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace StudentAppFinal.Tests
{
    // These tests run the exam screens against the stand-in server (stubs/ExamServer) started in this process.
    public class ExamServerTests : IDisposable
    {
        /// <summary>
        /// The same setting as the application, so the screens' blocking service calls behave as
        /// they do there.
        /// </summary>
        static ExamServerTests()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false; // as Program.Main
        }

        /// <summary>
        /// Started once for every test in the class.
        /// </summary>
        static readonly ExamServer.ExamServer server = ExamServer.ExamServer.Start(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
        readonly MasterWindow window = new MasterWindow();

        public ExamServerTests()
        {
            // Reset for each test, because some tests point the shared Config at an address with
            // no server.
            Config.Instance.Server_IP = ExamServer.ExamServer.Address;
            // Shown, so a screen placed in it counts as visible.
            window.Show();
        }

        public void Dispose()
        {
            // The null check covers tests that never created the timer.
            ExamScreen.examTimer?.Stop();
            // Copied first, because closing a form changes OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                form.Close();
            }
        }

        /// <summary>
        /// Null when the window holds the login screen or nothing.
        /// </summary>
        ExamScreen Screen => window.Controls.OfType<ExamScreen>().SingleOrDefault();

        /// <summary>
        /// Puts the login screen in the window before logging in, as the application does.
        /// </summary>
        static LoginScreen Login(string roll, string pin, LoginType type)
        {
            LoginScreen login = new LoginScreen();
            MasterWindow.changeScreen(login);
            login.Login(roll, pin, type);
            return login;
        }

        /// <summary>
        /// Processes messages so WinForms timers can tick, for up to 30 seconds; a timeout is not
        /// an error here, and the assertion that follows reports it.
        /// </summary>
        static void PumpUntil(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed < TimeSpan.FromSeconds(30))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// True only when the server's last progress for the roll carries exactly these attempts.
        /// </summary>
        static bool Sent(string roll, string attempts)
        {
            string[] record;
            return server.progress.TryGetValue(roll, out record) && record[0] == attempts;
        }

        // Acts on the next modal window (a message box or the submit window) as the user would, then closes it.
        static void OnDialog(Action<Form> act)
        {
            // Polls every 100 ms because a modal window blocks the calling code, while WinForms
            // timer ticks still run inside the modal loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The last modal form is the one opened most recently.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                act(dialog);
                dialog.Close();
            };
            timer.Start();
        }

        internal static RadioButton Option(ExamScreen screen, int question, int option)
        {
            // question is the 0-based position of its group box in shown order; option is 1-based
            // like status, so (1, 3) is the second question's third option.
            return screen.Controls.OfType<FlowLayoutPanel>().Single().Controls[question].Controls.OfType<RadioButton>().ElementAt(option - 1);
        }

        [Fact]
        public void Login_ShowsThePaper_OnlyForTheRightPin()
        {
            // A wrong pin gets a null reply, so the message is set and no exam screen appears.
            LoginScreen login = Login("1002", "0000", LoginType.Normal);
            Assert.Equal("Wrong roll number or pin", login.messageLabel.Text);
            Assert.Null(Screen);

            login.Login("1002", "8765", LoginType.Normal);
            // The paper in data.xml has four questions and a time of 1800 seconds.
            Assert.Equal(4, Screen.converAttemptsIntoString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length);
            Assert.Equal(1800, Screen.totalTimeinSeconds);
        }

        [Fact]
        public void Clock_TakesTheServersTime()
        {
            // The server's clock is this machine's, so only the round trip separates the two
            // times; the range is −2 to 1 seconds.
            Assert.True(ClockManager.Instance.InitlizeTimer());
            Assert.InRange((TimeSpan.Parse(ClockManager.Instance.GetTime()) - DateTime.Now.TimeOfDay).TotalSeconds, -2, 1);

            // Nothing listens at this address, so the start has to fail; OnDialog closes any modal
            // box that comes up, so the test is not left waiting.
            Config.Instance.Server_IP = "[::1]";
            OnDialog(box => { });
            Assert.False(ClockManager.Instance.InitlizeTimer());
        }

        [Fact]
        public void DownloadPaper_ReadsBackTheEncryptedPaper()
        {
            // Downloads again after login, then decrypts and parses the paper; the ids are sorted
            // so the check does not depend on question order.
            Login("1001", "4321", LoginType.Normal);
            Paper paper = ExamManager.Instance.DownloadPaper();
            Assert.Equal(new[] { 1, 2, 3, 4 }, paper.Questions.Select(q => q.id).OrderBy(id => id));
            Assert.Equal("What is 7 x 8?", paper.Questions.Single(q => q.id == 2).text);
            Assert.Equal(new[] { "54", "56", "64", "48" }, paper.Questions.Single(q => q.id == 2).options);
        }

        [Fact]
        public void NormalLoad_TakesTheLatenessOffTheTime()
        {
            Login("1001", "4321", LoginType.Normal);
            // Pretends the paper began 100 seconds before the server's current time, so 1800 − 100
            // = 1700 seconds should be left.
            StudentInfoModel.Instance.PaperStartTime = (TimeSpan.Parse(ClockManager.Instance.GetTime()) - TimeSpan.FromSeconds(100)).ToString();
            ExamManager.Instance.NormalLoad(ExamManager.Instance.DownloadPaper());
            Assert.Equal(1700, Screen.timeLeft_seconds);
        }

        [Fact]
        public void Countdown_SendsAnswers_EnablesSubmitAtHalfTime_AndSubmitsWhenTimeIsOver()
        {
            Login("1002", "8765", LoginType.Normal);
            Assert.False(Screen.submitExamButton.Enabled);
            // One tick takes 901 to 900, half of the 1800-second paper, where the test expects
            // both the progress send and an enabled submit button.
            Screen.timeLeft_seconds = 901;
            // Checking an option zeroes studentAction_time, so the progress is sent on the next
            // tick.
            Option(Screen, 0, 3).Checked = true;
            string attempts = Screen.converAttemptsIntoString();
            PumpUntil(() => Sent("1002", attempts));
            Assert.Equal(new[] { attempts, "900" }, server.progress["1002"]);
            Assert.True(Screen.submitExamButton.Enabled);

            // The earlier result is removed so that the wait sees only this run's submission.
            server.results.Remove("1002");
            // One second left, so the next tick ends the time and the result is submitted without
            // a click.
            Screen.timeLeft_seconds = 1;
            PumpUntil(() => server.results.ContainsKey("1002"));
            Assert.Equal(attempts, server.results["1002"]);
            Assert.True(Screen.isExamFinish);
            Assert.False(ExamScreen.examTimer.Enabled);
        }

        [Fact]
        public void SubmitButton_SendsTheResultThroughTheSubmitWindow()
        {
            Login("1001", "4321", LoginType.Normal);
            server.results.Remove("1001");
            // Armed before the click, because the click opens the submit window and blocks until
            // it closes.
            OnDialog(submit => submit.Controls.OfType<Button>().Single().PerformClick());
            // Enabled directly to skip the half-time wait; PerformClick does nothing on a disabled
            // button.
            Screen.submitExamButton.Enabled = true;
            Screen.submitExamButton.PerformClick();

            Assert.Equal(Screen.converAttemptsIntoString(), server.results["1001"]);
            Assert.True(Screen.isExamFinish);
        }

        [Fact]
        public void Recovery_RestoresOrderAnswersAndTimeLeft()
        {
            // The test answers, waits until the progress is sent, then stops the timer so no later
            // tick changes the saved time left.
            Login("1001", "4321", LoginType.Normal);
            Option(Screen, 1, 2).Checked = true;
            string attempts = Screen.converAttemptsIntoString();
            PumpUntil(() => Sent("1001", attempts));
            ExamScreen.examTimer.Stop();

            Login("1001", "4321", LoginType.Recovery);
            Assert.Equal(attempts, Screen.converAttemptsIntoString());
            Assert.Equal(int.Parse(server.progress["1001"][1]), Screen.timeLeft_seconds);
            Assert.True(Option(Screen, 1, 2).Checked);

            // A saved record that names question 9, which the paper lacks, must not produce an
            // exam screen.
            server.progress["1001"] = new[] { "9:1," + attempts, "500" };
            OnDialog(box => { });
            Login("1001", "4321", LoginType.Recovery);
            Assert.Null(Screen);
        }

        [Fact]
        public void OtherServiceCalls_AnswerFromTheServersData()
        {
            // The constructor reset Config, so this is the test server's own base address.
            string exam = Utilities.getServerBaseAddress(Config.Instance.Server_IP);
            ServerGeneralServiceClient general = new ServerGeneralServiceClient(new BasicHttpBinding(), new EndpointAddress(exam + "/GeneralService/"));
            RegisterServiceClient register = new RegisterServiceClient(new BasicHttpBinding(), new EndpointAddress(exam + "/RegisterService/"));
            InvigilatorAuthenticationServiceClient invigilator = new InvigilatorAuthenticationServiceClient(new BasicHttpBinding(), new EndpointAddress(exam + "/InvigilatorAuthenticationService/"));
            // The paper endpoint encodes with MTOM over SOAP 1.2 with WS-Addressing, which a
            // WSHttpBinding with no security and Mtom encoding matches.
            WSHttpBinding mtom = new WSHttpBinding(SecurityMode.None) { MessageEncoding = WSMessageEncoding.Mtom };
            PaperServiceClient paper = new PaperServiceClient(mtom, new EndpointAddress(exam + "/ExamService/"));
            // Logging in registers this computer's machine id, so isRegisterd is true for it and
            // false for any other serial.
            Login("1001", "4321", LoginType.Normal);
            general.GetLiveStatus(MyConfiguration.TOKEN, Utilities.myIP(), Utilities.getHDDSerial(), Utilities.getMacAddress());
            Assert.Equal("1.0", general.GetAppMetaData(MyConfiguration.TOKEN).AppVersion);
            Assert.Equal("1.0", register.getMetaData(MyConfiguration.TOKEN).AppVersion);
            Assert.True(register.isRegisterd(MyConfiguration.TOKEN, Utilities.getHDDSerial()));
            Assert.False(register.isRegisterd(MyConfiguration.TOKEN, "another computer"));
            Assert.True(invigilator.Authenticated(MyConfiguration.TOKEN, "2468", "B1"));
            Assert.False(invigilator.Authenticated(MyConfiguration.TOKEN, "2468", "B2"));
            Assert.Equal(ExamServer.ExamServer.Address, paper.GetServerIP(MyConfiguration.TOKEN));
        }

        [Fact]
        public void ServerDown_ProgressIsDropped_AndTheSubmitSaysItFailed()
        {
            // With no server at this address, updateTime has to return quietly, and SubmitResult
            // has to give false and show the window with the failure text.
            Config.Instance.Server_IP = "[::1]";
            SubmissionsManager.Instance.updateTime(10);
            SubmitExamScreen submit = new SubmitExamScreen("1:2,2:0,");
            submit.SubmitResult("1:2,2:0,", "Your Result Submitted");
            Assert.False(submit.resultSubmitted);
            Assert.True(submit.Visible);
        }
    }

    public class ExamRulesTests
    {
        static ExamRulesTests()
        {
            WindowsFormsSynchronizationContext.AutoInstall = false; // as Program.Main
        }

        /// <summary>
        /// Questions with ids 1 to count, three options each, all unanswered.
        /// </summary>
        static Paper NewPaper(int count)
        {
            Paper paper = new Paper();
            for (int id = 1; id <= count; id++)
            {
                paper.Questions.Add(new Question { id = id, text = "Q" + id, options = { "a", "b", "c" } });
            }
            return paper;
        }

        [Fact]
        public void Attempts_ListEveryQuestionInShownOrder_WithTheChosenOption()
        {
            Paper paper = NewPaper(3);
            // Reversed so that the shown order 3, 2, 1 differs from the id order.
            paper.Questions.Reverse();
            paper.Questions[0].status = 1;
            // The constructor alone already writes the attempts string.
            ExamScreen screen = new ExamScreen(paper, ExamMode.MySingleton, ExamLoadType.RecoveryMode);
            Assert.Equal("3:1,2:0,1:0,", SubmissionsManager.Instance.attempts);

            // Nonzero, so the reset to 0 by the click is visible.
            ExamScreen.studentAction_time = 50;
            // The third option of the second shown question, id 2, which turns "2:0" into "2:3".
            ExamServerTests.Option(screen, 1, 3).Checked = true;
            Assert.Equal("3:1,2:3,1:0,", screen.converAttemptsIntoString());
            Assert.Equal(screen.converAttemptsIntoString(), SubmissionsManager.Instance.attempts);
            Assert.Equal(0, ExamScreen.studentAction_time);
        }

        [Fact]
        public void RandomizedPaper_KeepsEveryQuestion()
        {
            Paper paper = Utilities.randomizedPaper(NewPaper(30));
            Assert.Equal(Enumerable.Range(1, 30), paper.Questions.Select(q => q.id).OrderBy(id => id));
            // With 30 questions, the chance that the shuffle leaves the order unchanged is 1 in
            // 30!, small enough to ignore.
            Assert.NotEqual(Enumerable.Range(1, 30), paper.Questions.Select(q => q.id));
        }
    }
}
