/*
 * A paper: its questions in shown order, subject names and a header text.
 */
using System.Collections.Generic;

namespace MyLibrary.Model
{
    public class Paper
    {
        public List<Question> Questions = new List<Question>();
        public List<string> Subjects = new List<string>();
        public string paperInfo;
    }
}
