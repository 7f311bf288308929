/*
 * Server_IP from the app settings, read once into the shared instance and writable later.
 */
using System.Configuration;

namespace ExamViewLibrary.Models
{
    public class Config
    {
        public static Config Instance { get; } = new Config();

        public string Server_IP = ConfigurationManager.AppSettings["Server_IP"];
    }
}
