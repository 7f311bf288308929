namespace StudentAppFinal.Exam {
    /// <summary>
    /// Whether the student submits the exam or the time over submits it.
    /// </summary>
    public enum SubmitionType {
        Normal,
        SessionTimeOver
    }
}
