/*
 * Two shared timestamps, request and response, settable from anywhere.
 */
using System;

namespace ExamView
{
    public static class ExamUtilities
    {
        public static DateTimeOffset RequestTime;
        public static DateTimeOffset ResponseTime;
    }
}
