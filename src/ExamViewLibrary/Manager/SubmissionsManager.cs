/*
 * A lazily created singleton that keeps the latest attempts string and sends it to the submission
 * service. updateTime carries the progress and the time left; SubmitResult carries the final
 * answers. Every call builds a new client from Config, so a changed Server_IP takes effect at
 * once. updateTime swallows any failure, while SubmitResult reports it as false.
 */
using System;
using System.ServiceModel;
using MyLibrary.Model;
using MyLibrary.Utilities;
using StudentAppFinal.SubmissionService;

namespace ExamViewLibrary.Manager
{
    public class SubmissionsManager
    {
        static SubmissionsManager instance;
        private SubmissionsManager()
        {
        }

        public static SubmissionsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SubmissionsManager();
                }
                return instance;
            }
        }

        /// <summary>The latest "id:status," string of the exam screen.</summary>
        public string attempts;

        SubmissionServiceClient Client()
        {
            // Uses DataBaseServer_PORT, not the Server_PORT that the register service is reached
            // on.
            EndpointAddress addr = new EndpointAddress("http://" + Models.Config.Instance.Server_IP + ":" + MyConfiguration.DataBaseServer_PORT.ToString() + "/SubmissionService/");
            return new SubmissionServiceClient(new BasicHttpBinding(), addr);
        }

        public void updateTime(int timeLeft)
        {
            try
            {
                Client().updateTime(MyConfiguration.TOKEN, StudentInfoModel.Instance.roll, attempts, timeLeft);
            }
            catch (Exception)
            {
                // the exam goes on; the next send carries the progress again
            }
        }

        public bool SubmitResult(string finalAttempts)
        {
            // Stored before the call, so attempts holds the final answers even when sending fails.
            attempts = finalAttempts;
            try
            {
                Client().SubmitResult(MyConfiguration.TOKEN, StudentInfoModel.Instance.roll, attempts);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
