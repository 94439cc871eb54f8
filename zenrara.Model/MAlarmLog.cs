/*
 * Holds four plain properties. LDateTime is a string, so this class does no date parsing or
 * checking.
 */
namespace zenrara.Model
{
    public class MAlarmLog
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public string LDateTime { get; set; }
        public string LReason { get; set; }
    }
}
