// Stand-in for the exam server and its database server, which can't be had here. A console program that
// serves the client's own service contracts on 127.0.0.1, at the ports and paths the client calls, from
// data.xml: its students, one paper with its key, and the blocks with their invigilator pins. The exam
// session starts when it starts. It keeps computers, progress and results in memory only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Serialization;
using MyLibrary.Model;
using MyLibrary.Models;
using MyLibrary.Utilities;
using StudentAppFinal.InvigilatorAuthenticationService;
using StudentAppFinal.PaperService;
using StudentAppFinal.RecoveryService_Direct;
using StudentAppFinal.RegisterService;
using StudentAppFinal.ServerGeneralService;
using StudentAppFinal.SubmissionService;

namespace ExamServer
{
    public class Student
    {
        [XmlAttribute] public string roll, pin, combination_id, day, session;
    }

    public class Block
    {
        [XmlAttribute] public string id, pin;
    }

    public class ExamData
    {
        public string AppVersion;
        public List<Student> Students;
        public List<Block> Blocks;
        public string combination_id, day, session, PaperKey, PaperFileName;
        public int PaperTimeInSeconds;
        public Paper Paper;
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, UseSynchronizationContext = false)]
    public class ExamServer : IServerGeneralService, IPaperService, IRegisterService, IInvigilatorAuthenticationService, IRecoveryService, ISubmissionService
    {
        public const string Address = "127.0.0.1";
        readonly ExamData data;
        readonly DateTime start = DateTime.Now;
        readonly HashSet<string> computers = new HashSet<string>();
        /// <summary>roll -> { attempts, time left } as the client last sent them.</summary>
        public readonly Dictionary<string, string[]> progress = new Dictionary<string, string[]>();
        /// <summary>roll -> the submitted attempts.</summary>
        public readonly Dictionary<string, string> results = new Dictionary<string, string>();

        public ExamServer(ExamData data)
        {
            this.data = data;
        }

        static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml"));
            Console.WriteLine("Exam server stand-in on " + Address + ", ports " + MyConfiguration.Server_PORT + " and " + MyConfiguration.DataBaseServer_PORT + "; Ctrl+C stops it");
            Thread.Sleep(Timeout.Infinite);
        }

        public static ExamServer Start(string dataFile)
        {
            ExamServer server;
            using (Stream file = File.OpenRead(dataFile))
            {
                server = new ExamServer((ExamData)new XmlSerializer(typeof(ExamData)).Deserialize(file));
            }
            ServiceHost host = new ServiceHost(server);
            string exam = Utilities.getServerBaseAddress(Address), database = "http://" + Address + ":" + MyConfiguration.DataBaseServer_PORT;
            host.AddServiceEndpoint(typeof(IServerGeneralService), new BasicHttpBinding(), exam + "/GeneralService/");
            host.AddServiceEndpoint(typeof(IPaperService), MtomEncoding.Binding(), exam + "/ExamService/");
            host.AddServiceEndpoint(typeof(IRegisterService), new BasicHttpBinding(), exam + "/RegisterService/");
            host.AddServiceEndpoint(typeof(IInvigilatorAuthenticationService), new BasicHttpBinding(), exam + "/InvigilatorAuthenticationService/");
            host.AddServiceEndpoint(typeof(IRecoveryService), new BasicHttpBinding(), database + "/RecoveryService/");
            host.AddServiceEndpoint(typeof(ISubmissionService), new BasicHttpBinding(), database + "/SubmissionService/");
            host.Open();
            return server;
        }

        public string getTime(string token)
        {
            return DateTime.Now.ToString("HH:mm:ss");
        }

        public void GetLiveStatus(string token, string ip, string hddSerial, string mac)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " live: " + ip + " " + mac + " " + hddSerial);
        }

        public AppMetaData GetAppMetaData(string token)
        {
            return new AppMetaData { AppVersion = data.AppVersion };
        }

        public AppMetaData getMetaData(string token)
        {
            return GetAppMetaData(token);
        }

        public string[] RegisterStudentComputer(string token, string ip, string mac, string hardSerial, string ostitle, string ram, string freehdd, string username, string pin, string completeDetails, string networkDetails)
        {
            Student student = data.Students.Find(s => s.roll == username && s.pin == pin);
            if (student == null)
            {
                return null;
            }
            computers.Add(hardSerial);
            Console.WriteLine("registered " + username + " at " + ip + " " + mac + " " + hardSerial + ", " + ostitle + ", RAM " + ram + ", free disk " + freehdd);
            return new[] { student.roll, student.combination_id, student.day, student.session, data.PaperTimeInSeconds.ToString(),
                start.ToString("HH:mm:ss"), data.PaperKey, data.PaperFileName };
        }

        public bool isRegisterd(string token, string serial)
        {
            return computers.Contains(serial);
        }

        /// <summary>The paper as XML, AES-encrypted with the SHA-256 of its key after a random 16-byte IV.</summary>
        public byte[] GetPaperBytes(string token, string ip, string combination_id, string day, string session)
        {
            if (combination_id != data.combination_id || day != data.day || session != data.session || DateTime.Now > start.AddSeconds(data.PaperTimeInSeconds))
            {
                return null;
            }
            using (Aes aes = Aes.Create())
            using (MemoryStream encrypted = new MemoryStream())
            {
                aes.Key = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(data.PaperKey));
                encrypted.Write(aes.IV, 0, aes.IV.Length);
                using (CryptoStream crypto = new CryptoStream(encrypted, aes.CreateEncryptor(), CryptoStreamMode.Write))
                {
                    new XmlSerializer(typeof(Paper)).Serialize(crypto, data.Paper);
                }
                return encrypted.ToArray();
            }
        }

        public string GetServerIP(string token)
        {
            return Address;
        }

        public bool Authenticated(string token, string pin, string block_id)
        {
            return data.Blocks.Exists(b => b.id == block_id && b.pin == pin);
        }

        public string[] Recover(string rollnumber, string ip, string mac, string hddSerial)
        {
            string[] record;
            if (!progress.TryGetValue(rollnumber, out record))
            {
                return new[] { "" };
            }
            return new[] { rollnumber, record[0], data.PaperFileName, record[1] };
        }

        public void updateTime(string token, string rollnumber, string attempts, int timeLeft)
        {
            progress[rollnumber] = new[] { attempts, timeLeft.ToString() };
        }

        public void SubmitResult(string token, string rollnumber, string attempts)
        {
            results[rollnumber] = attempts;
            Console.WriteLine("result of " + rollnumber + ": " + attempts);
        }

        public Task<string> getTimeAsync(string token) => Task.FromResult(getTime(token));
        public Task GetLiveStatusAsync(string token, string ip, string hddSerial, string mac) => Task.Run(() => GetLiveStatus(token, ip, hddSerial, mac));
        public Task<AppMetaData> GetAppMetaDataAsync(string token) => Task.FromResult(GetAppMetaData(token));
        public Task<AppMetaData> getMetaDataAsync(string token) => Task.FromResult(getMetaData(token));
        public Task<string[]> RegisterStudentComputerAsync(string token, string ip, string mac, string hardSerial, string ostitle, string ram, string freehdd, string username, string pin, string completeDetails, string networkDetails) =>
            Task.FromResult(RegisterStudentComputer(token, ip, mac, hardSerial, ostitle, ram, freehdd, username, pin, completeDetails, networkDetails));
        public Task<bool> isRegisterdAsync(string token, string serial) => Task.FromResult(isRegisterd(token, serial));
        public Task<byte[]> GetPaperBytesAsync(string token, string ip, string combination_id, string day, string session) => Task.FromResult(GetPaperBytes(token, ip, combination_id, day, session));
        public Task<string> GetServerIPAsync(string token) => Task.FromResult(GetServerIP(token));
        public Task<bool> AuthenticatedAsync(string token, string pin, string block_id) => Task.FromResult(Authenticated(token, pin, block_id));
        public Task<string[]> RecoverAsync(string rollnumber, string ip, string mac, string hddSerial) => Task.FromResult(Recover(rollnumber, ip, mac, hddSerial));
    }
}
