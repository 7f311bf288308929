/*
 * A mode value that ExamScreen takes; MySingleton is its only member.
 */
namespace ExamView.Exam
{
    public enum ExamMode
    {
        MySingleton
    }
}
