/*
 * Record with an int Luid, six text fields and an LEnabled flag that defaults to false. Lmj and
 * Lrn are strings, not numbers.
 */
namespace zenrara.Model
{
    public class MCargoarea
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public string Lprincipal { get; set; }
        public string Lmj { get; set; }
        public string Lrn { get; set; }
        public string Laddress { get; set; }
        public string Lreamrk { get; set; }
        public bool LEnabled { get; set; }
    }
}
