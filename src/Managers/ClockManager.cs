/*
 * Keeps a local copy of the server's time of day. InitlizeTimer fetches an "h:m:s" string from the
 * general service, splits it into three counters and starts a one-second timer that adds to the
 * seconds counter. GetTime then turns the counters into a TimeSpan string, which ExamManager uses
 * to measure a late start.
 */
using MyLibrary.Model;
using MyLibrary.Utilities;
using System;
using System.Linq;
using System.Windows.Forms;
using StudentAppFinal.ServerGeneralService;
using System.ServiceModel;


namespace StudentAppFinal.Managers
{
    class ClockManager
    {
        public Timer clock;
        static ClockManager instance;


        TimeSpan timeSpan;
        /// <summary>
        /// Only seconds is ever advanced after a sync; the TimeSpan constructor in GetTime carries
        /// the overflow into minutes and hours.
        /// </summary>
        int hours = 0;
        int mints = 0;
        int seconds = 0;

        private ClockManager()
        {
        }
        public static ClockManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ClockManager();
                }
                return instance;
            }
            // The setter lets callers replace or clear the shared instance.
            set
            {
                instance = value;
            }
        }

        /// <summary>
        /// Returns false, leaving the counters unchanged, when the server time could not be
        /// fetched. Text without three colon-separated integers throws here, to the caller.
        /// </summary>
        public bool InitlizeTimer()
        {

            string time = GetTimeFromServer();
            if (time == null)
            {
                return false;
            }
            string[] temp1 = time.Split(':');
            hours = Int32.Parse(temp1[0]);
            mints = Int32.Parse(temp1[1]);
            seconds = Int32.Parse(temp1[2]);


            // The timer is created once, so later calls only resync the counters and add no second
            // handler.
            if (clock == null)
            {
                clock = new Timer();
                clock.Interval = 1000;
                clock.Tick += new EventHandler(clockEvent);
                clock.Start();
            }

            return true;
        }

        public void StopClock()
        {
            // Errors while stopping are ignored. After a stop, GetTime keeps returning the last
            // counted time.
            try
            {
                if (clock != null)
                {
                    clock.Stop();
                }
            }
            catch { }
        }

        private void clockEvent(object sender, EventArgs e)
        {
            seconds = seconds + 1;
            
        }

        public string GetTime()
        {
            // Example: 10:00:75 is carried over to 10:01:15.
            timeSpan = new TimeSpan(hours, mints, seconds);
            return timeSpan.ToString();
        }


        public string GetTimeFromServer()
        {
            try
            {
                BasicHttpBinding binding = new BasicHttpBinding();
                // Uses the general-service port. Any failure shows a message and yields null.
                EndpointAddress addr = new EndpointAddress("http://" + ExamViewLibrary.Models.Config.Instance.Server_IP + ":" + MyConfiguration.Server_PORT.ToString() + "/GeneralService/");
                ServerGeneralServiceClient client = new ServerGeneralServiceClient(binding, addr);
                return client.getTime(MyConfiguration.TOKEN);
            }
            catch {
                MessageBox.Show("Failed to Get Time from Server. The server is offline or your app version is old", "Error Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return null;
        }



    }
}
