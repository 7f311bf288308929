/*
 * Resumes an interrupted exam from the recovery service. The roll, IP, MAC address and disk serial
 * are sent, and the reply holds the roll, an attempts string, the paper file name and the
 * remaining seconds. If the roll matches the local student, the paper is downloaded again and the
 * recorded question statuses are applied. ExamManager then loads it in recovery mode.
 */
using MyLibrary;
using MyLibrary.Utilities;
using StudentAppFinal.Manager;
using StudentAppFinal.RecoveryService_Direct;
using System;
using System.ServiceModel;
using System.Windows.Forms;
using ExamViewLibrary.Manager;
using MyLibrary.Model;

namespace StudentAppFinal.Managers
{
    class RecoveryManager
    {
        private static RecoveryManager instance;
        private RecoveryManager() { }
        public static RecoveryManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new RecoveryManager();
                }
                return instance;
            }
        }


        /// <summary>
        /// Returns true whenever the call finishes without an exception, even for a roll mismatch
        /// or a paper that failed to load. It returns false only when something throws.
        /// </summary>
        public bool RecoverPaper_FromNetwork(string roll)
        {
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();

                EndpointAddress addr = new EndpointAddress("http://" + ExamViewLibrary.Models.Config.Instance.Server_IP + ":" + MyConfiguration.DataBaseServer_PORT.ToString() + "/RecoveryService/");
                RecoveryServiceClient client = new RecoveryServiceClient(binding, addr);

                String[] data = client.Recover(roll, Utilities.myIP(), Utilities.getMacAddress(), Utilities.getHDDSerial());
                
                if (StudentInfoModel.Instance.roll == data[0])
                {
                    string recoverString = data[1];
                    // The file name is stored before the download, which runs next and uses this
                    // shared model.
                    StudentInfoModel.Instance.PaperFileName = data[2];
                    int paperTime = int.Parse(data[3]);

                    Paper paper= ExamManager.Instance.DownloadPaper();


                    if (paper != null)
                    {
                        paper = QuestionArrangement(recoverString, paper);
                        if (paper != null)
                        {
                            ExamManager.Instance.LoadFromNetwork(paper, paperTime);
                        }
                    }

                }
                else
                {
                    MessageBox.Show("Your roll number does not exists in Recovery table. Please write the username carefully or Contact VALVOVAN Team to update your exam status", "Operation Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }


                return true;
            }
            catch (Exception ex)
            {
                // Connection and timeout errors get a server-not-running message, and other errors
                // show their own text.
                MessageBox.Show(ex is CommunicationException || ex is TimeoutException ? "Recovery Server is not Running. Ask VALVOVAN Adminstration to Turn on the Recovery Server " : "Recovery Failed: " + ex.Message, "Failed Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return false;
        }

        /// <summary>
        /// Builds a new paper holding only the questions listed in recoverString, in that order.
        /// Each one carries its recorded status, and unlisted questions are dropped.
        /// </summary>
        private Paper QuestionArrangement(string recoverString, Paper paper)
        {
            Paper p = new Paper();

            try
            {
                p.Subjects = paper.Subjects;
                p.paperInfo = paper.paperInfo;

                // Drops the trailing separator. Example: "12:1,7:0," becomes "12:1,7:0", giving
                // question 12 status 1 and question 7 status 0. An empty string throws here and
                // returns null.
                recoverString = recoverString.Substring(0, recoverString.Length - 1);

                string[] subString = recoverString.Split(',');

                foreach (string temp in subString)
                {
                    string[] attemptsData = temp.Split(':');
                    int questionId = int.Parse(attemptsData[0]);
                    int status = int.Parse(attemptsData[1]);

                    Question q = paper.Questions.Find(question => question.id == questionId);
                    // Changes the downloaded question object itself. An id not found in the paper
                    // gives null and throws, so the method returns null and nothing is loaded.
                    q.status = status;
                    p.Questions.Add(q);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace + "  " + ex.Message);
                return null;
            }
            return p;

        }

    }
}
