/*
 * Holds an int Luid, five strings, int links LCuid and LWuid, and an LEnabled flag. LrnCount is
 * text, not a number.
 */
namespace zenrara.Model
{
    public class MPositions
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public string Lno { get; set; }
        public string Lprincipal { get; set; }
        public string LrnCount { get; set; }
        public int LCuid { get; set; }
        public int LWuid { get; set; }
        public string Lremark { get; set; }
        public bool LEnabled { get; set; }
    }
}
