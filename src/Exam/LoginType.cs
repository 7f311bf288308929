/*
 * Declares an enumeration with two login modes, Normal and Recovery.
 */
namespace StudentAppFinal.Exam {
    public enum LoginType {
        /// <summary>
        /// First member, so it has value 0 and is the default.
        /// </summary>
        Normal,
        Recovery
    }
}
