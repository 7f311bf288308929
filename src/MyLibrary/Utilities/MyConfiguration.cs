/*
 * The fixed client token and the ports of the exam services and the database services.
 */
namespace MyLibrary.Utilities
{
    public static class MyConfiguration
    {
        public const string TOKEN = "exam-client-1.0";
        public const int Server_PORT = 8733;
        public const int DataBaseServer_PORT = 8734;
    }
}
