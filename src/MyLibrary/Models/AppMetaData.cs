/*
 * Carries the application version a service returns.
 */
namespace MyLibrary.Models
{
    public class AppMetaData
    {
        public string AppVersion;
    }
}
