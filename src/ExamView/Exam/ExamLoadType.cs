/*
 * Two ways an exam screen can be loaded: fresh, or in recovery.
 */
namespace ExamView.Exam
{
    public enum ExamLoadType
    {
        Normal,
        RecoveryMode
    }
}
