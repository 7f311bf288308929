using System.Collections.Generic;

namespace MyLibrary.Model
{
    public class Question
    {
        public int id;
        /// <summary>0 when not answered, k when option k is chosen.</summary>
        public int status;
        public string text;
        public List<string> options = new List<string>();
    }
}
