/*
 * One shared record of the logged-in student and the paper, filled from the register reply and
 * read by later calls such as the submissions.
 */
namespace MyLibrary.Model
{
    public class StudentInfoModel
    {
        public static StudentInfoModel Instance { get; } = new StudentInfoModel();

        public string roll;
        public string combination_id;
        public string day;
        public string session;
        public int paperTimeInSeconds;
        /// <summary>"HH:mm:ss" on the server's clock.</summary>
        public string PaperStartTime;
        public string paperDecryptionKey;
        public string PaperFileName;
    }
}
