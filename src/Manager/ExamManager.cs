/*
 * Runs the timed exam session and fetches the exam paper. NormalLoad and LoadFromNetwork build the
 * shared examScreen field, hook up its submit button and start a one-second timer. examTimer_Tick
 * counts the remaining time down, enables submit at half time, reports the time left every 90
 * ticks and submits automatically at zero. DownloadPaper gets the encrypted paper bytes from the
 * exam web service, then decrypts, deserializes and randomizes them. One of the load methods must
 * run before any tick or submission, because those read examScreen.
 */
using MyLibrary;
using MyLibrary.Model;
using MyLibrary.Utilities;
using System;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Windows.Forms;
using ExamView;
using ExamView.Exam;
using ExamViewLibrary.Manager;
using System.Xml.Serialization;
using StudentAppFinal.Exam;
using StudentAppFinal.Managers;
using StudentAppFinal.PaperService;

namespace StudentAppFinal.Manager
{
    class ExamManager
    {
        /// <summary>
        /// The screen of the exam in progress; replaced by every load and read by the tick and
        /// submit handlers.
        /// </summary>
        ExamScreen examScreen;
        static ExamManager instance;
        private ExamManager()
        {
        }

        public static ExamManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ExamManager();
                }

                return instance;
            }
        }

      
        public void NormalLoad(Paper paper)
        {
            if (paper == null)
            {
                MessageBox.Show("Server Unload the Paper due to Session Time Over", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            
            // Seconds already gone since the paper started, subtracted below so a late start gets
            // less time.
            int seconds = ExamManager.Instance.Get_LateTime_Seconds();
             examScreen = new ExamScreen(paper, ExamMode.MySingleton , ExamLoadType.Normal);
            
             examScreen.submitExamButton.Click += new EventHandler(submitExamButton_Click);
             // Example: with 3600 paper seconds and a start 330 seconds late, 3270 seconds remain.
             examScreen.timeLeft_seconds = StudentInfoModel.Instance.paperTimeInSeconds - seconds;
             examScreen.totalTimeinSeconds = StudentInfoModel.Instance.paperTimeInSeconds;
             // The timer is started before the screen is shown, so the countdown runs from this
             // point.
             ExamManager.Instance.TimerWorking();
       
             MasterWindow.changeScreen(examScreen);
        }


        public void LoadFromNetwork(Paper paper,int timeLeft)
        {

            // Recovery keeps the remaining time sent by the server instead of working it out from
            // the clock.
            examScreen = new ExamScreen(paper, ExamMode.MySingleton, ExamLoadType.RecoveryMode);

            examScreen.submitExamButton.Click += new EventHandler(submitExamButton_Click);
            examScreen.timeLeft_seconds = timeLeft;
            ExamManager.Instance.TimerWorking();

            MasterWindow.changeScreen(examScreen);
        }

        /// <summary>
        /// Both times are parsed as time-of-day spans, so ClockManager must have been initialized
        /// first. Example: a start of "10:00:00" and a clock of "10:05:30" give 330.
        /// </summary>
        private int Get_LateTime_Seconds()
        {

            TimeSpan start = TimeSpan.Parse(StudentInfoModel.Instance.PaperStartTime);
            TimeSpan end = TimeSpan.Parse(ClockManager.Instance.GetTime());
            return (int)(end.TotalSeconds - start.TotalSeconds);
        }

        private void TimerWorking()
        {
            // Assigns a new static timer on every load, with this instance's tick handler
            // attached.
            ExamScreen.examTimer = new System.Windows.Forms.Timer();
            ExamScreen.examTimer.Interval = 1000;
            ExamScreen.examTimer.Enabled = true;
            ExamScreen.examTimer.Tick += new EventHandler(examTimer_Tick);
            ExamScreen.examTimer.Start();

        }

         void examTimer_Tick(object sender, EventArgs e)
        {
          
            if (!examScreen.isExamFinish)
            {
                // One tick takes one second off and shows the rest as hh:mm:ss.
                examScreen.timeLeft_seconds -= 1;
                TimeSpan time = TimeSpan.FromSeconds(examScreen.timeLeft_seconds);
                examScreen.timeLabel.Text = time.ToString(@"hh\:mm\:ss");

                //Code For Enabling the submit button after 50% time is completed

                if (examScreen.timeLeft_seconds <= StudentInfoModel.Instance.paperTimeInSeconds / 2)
                {
                    examScreen.submitExamButton.Enabled = true;
                }

                if (examScreen.timeLeft_seconds <= 0)
                {
                    examScreen.isExamFinish = true;
                }

                
                // When the counter reaches zero, the remaining time is pushed to
                // SubmissionsManager and the counter is reset to 90. The decrement after it makes
                // the next push come 90 ticks later.
                if (ExamScreen.studentAction_time <= 0)
                {
                    SubmissionsManager.Instance.updateTime(examScreen.timeLeft_seconds);
                    ExamScreen.studentAction_time = 90;
                }
                ExamScreen.studentAction_time -= 1;


            }


           // Checked outside the block above, so the tick that reaches zero also submits. A manual
           // submit with time left sets isExamFinish but does not trigger this.
           if(examScreen.isExamFinish && examScreen.timeLeft_seconds <= 0)
           {
               SubmitExam(SubmitionType.SessionTimeOver);
           }
         }

        public void submitExamButton_Click(object sender, EventArgs e)
        {
            
            SubmitExam(SubmitionType.Normal);
        }

        /// <summary>
        /// Both paths build the attempts dialog from the current answers. A timeout submits at once
        /// without showing it, while a normal submit waits for the student.
        /// </summary>
        public void SubmitExam(SubmitionType type)
        {
            SubmitExamScreen subWindow = new SubmitExamScreen( examScreen.converAttemptsIntoString());


            if (type == SubmitionType.SessionTimeOver)
            {
                subWindow.SubmitResult(examScreen.converAttemptsIntoString(),"Time Out! Your Result Submitted Automatically");
                examScreen.isExamFinish = true;
                // Stopping the timer here keeps later ticks from submitting again.
                ExamScreen.examTimer.Stop();
                return;
            }


            if(type == SubmitionType.Normal)
            {

                subWindow.ShowDialog();

                // If the student closes the dialog without submitting, the exam and timer keep
                // running.
                if (subWindow.resultSubmitted)
                {
                    examScreen.isExamFinish = true;
                    ExamScreen.examTimer.Stop();
                }

                subWindow.Dispose();
            }

        }
  

        public Paper DownloadPaper()
        {

            try
            {
                string address = Utilities.getServerBaseAddress(ExamViewLibrary.Models.Config.Instance.Server_IP) + "/ExamService/";

                // Security is off and MTOM encoding is used for the binary reply. The message,
                // array and buffer-pool limits all share one size.
                WSHttpBinding binding = new WSHttpBinding();
                binding.Security.Mode = SecurityMode.None;
                binding.Security.Transport.ClientCredentialType = System.ServiceModel.HttpClientCredentialType.None;
                binding.MessageEncoding = WSMessageEncoding.Mtom;
                binding.MaxReceivedMessageSize = 20971520;
                binding.ReaderQuotas.MaxArrayLength = 20971520;
                binding.MaxBufferPoolSize = 20971520;

                EndpointAddress endPoint = new EndpointAddress(address);
                PaperServiceClient client = new PaperServiceClient(binding, endPoint);

                string combId = StudentInfoModel.Instance.combination_id;
                string combDay = StudentInfoModel.Instance.day;
                string combSession = StudentInfoModel.Instance.session;


                // The request and response times are recorded around the service call. The
                // response time is set only when bytes came back.
                ExamView.ExamUtilities.RequestTime = new DateTimeOffset(DateTime.Now);

                byte[] paperBytes = client.GetPaperBytes(MyConfiguration.TOKEN, Utilities.myIP(),combId, combDay, combSession);
                client.Close();

                // A null reply returns null quietly, with no message, unlike a thrown error.
                if (paperBytes == null)
                {
                    return null;
                }

                ExamView.ExamUtilities.ResponseTime = new DateTimeOffset(DateTime.Now);

                MemoryStream stream = new MemoryStream(paperBytes);
                
                // The bytes are decrypted with the student's paper key, deserialized, then passed
                // through randomizedPaper before returning.
                return Utilities.randomizedPaper(Utilities.DeserializePaper(Utilities.DecrypMemoryStream(stream, StudentInfoModel.Instance.paperDecryptionKey)));
            }
            catch (Exception e)
            {
                // Any failure in connecting, decrypting or deserializing is shown with its stack
                // trace, and the method returns null.
                MessageBox.Show("Failed to Download the Paper " + e.Message +"  " + e.StackTrace, "Paper Download Filed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return null;
        }

    
  
    }
}
