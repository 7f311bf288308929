/*
 * Builds the login form and, on Login, registers this computer with the exam server's register
 * service. The call sends the roll number and pin together with the address, MAC, machine id, OS,
 * memory and free disk space. A null reply means the credentials did not match, and any exception
 * means the server could not be reached; both end with a message in the red label. On success the
 * eight reply strings fill the shared StudentInfoModel, which later steps read. Then the clock is
 * started, and the paper is either loaded fresh or recovered, depending on the chosen login type.
 */
using System;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using ExamViewLibrary.Models;
using Microsoft.VisualBasic.Devices;
using MyLibrary.Model;
using MyLibrary.Utilities;
using StudentAppFinal.Manager;
using StudentAppFinal.Managers;
using StudentAppFinal.RegisterService;

namespace StudentAppFinal.Exam
{
    class LoginScreen : UserControl
    {
        readonly TextBox rollBox = new TextBox { Location = new Point(140, 20), Width = 200 };
        readonly TextBox pinBox = new TextBox { Location = new Point(140, 50), Width = 200, UseSystemPasswordChar = true };
        /// <summary>
        /// DropDownList lets the user pick only the two LoginType items added below, which the cast
        /// in the click handler depends on.
        /// </summary>
        readonly ComboBox typeBox = new ComboBox { Location = new Point(140, 80), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
        readonly Button loginButton = new Button { Text = "Login", Location = new Point(140, 115) };
        public readonly Label messageLabel = new Label { Location = new Point(140, 150), Width = 400, ForeColor = Color.Red };

        public LoginScreen()
        {
            string[] names = { "Roll number", "Pin", "Login type" };
            for (int i = 0; i < names.Length; i++)
            {
                Controls.Add(new Label { Text = names[i], Location = new Point(20, 23 + 30 * i) });
            }
            typeBox.Items.AddRange(new object[] { LoginType.Normal, LoginType.Recovery });
            // Selecting the first item up front keeps SelectedItem from being null, so the cast on
            // click never lacks a choice.
            typeBox.SelectedIndex = 0;
            // The boxes are read only when the button is clicked; tests call Login directly and
            // bypass the form.
            loginButton.Click += (s, e) => Login(rollBox.Text, pinBox.Text, (LoginType)typeBox.SelectedItem);
            Controls.AddRange(new Control[] { rollBox, pinBox, typeBox, loginButton, messageLabel });
        }

        public void Login(string roll, string pin, LoginType type)
        {
            string[] info;
            try
            {
                EndpointAddress addr = new EndpointAddress(Utilities.getServerBaseAddress(Config.Instance.Server_IP) + "/RegisterService/");
                RegisterServiceClient client = new RegisterServiceClient(new BasicHttpBinding(), addr);
                ComputerInfo computer = new ComputerInfo();
                string ip = Utilities.myIP(), mac = Utilities.getMacAddress();
                info = client.RegisterStudentComputer(MyConfiguration.TOKEN, ip, mac, Utilities.getHDDSerial(), computer.OSFullName,
                    computer.TotalPhysicalMemory.ToString(), new DriveInfo(Path.GetPathRoot(Environment.CurrentDirectory)).AvailableFreeSpace.ToString(),
                    roll, pin, Environment.MachineName + " " + Environment.OSVersion + " " + Environment.ProcessorCount + " cores", ip + " " + mac);
            }
            catch (Exception e)
            {
                messageLabel.Text = "Failed to reach the server: " + e.Message;
                return;
            }
            if (info == null)
            {
                messageLabel.Text = "Wrong roll number or pin";
                return;
            }

            StudentInfoModel student = StudentInfoModel.Instance;
            // Indexes 0 to 7 follow the reply's fixed order, so the reply needs eight entries; a
            // non-numeric time at index 4 throws here, outside the try.
            student.roll = info[0];
            student.combination_id = info[1];
            student.day = info[2];
            student.session = info[3];
            student.paperTimeInSeconds = int.Parse(info[4]);
            student.PaperStartTime = info[5];
            student.paperDecryptionKey = info[6];
            student.PaperFileName = info[7];

            if (!ClockManager.Instance.InitlizeTimer())
            {
                return;
            }
            if (type == LoginType.Normal)
            {
                ExamManager.Instance.NormalLoad(ExamManager.Instance.DownloadPaper());
            }
            else
            {
                RecoveryManager.Instance.RecoverPaper_FromNetwork(roll);
            }
        }
    }
}
