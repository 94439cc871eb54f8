/*
 * Record with an int Luid, int links LCuid and LWuid, and string fields Lno, Ltype, LPdate,
 * LRemark, Luser and LdateTime. All dates are kept as strings.
 */
namespace zenrara.Model
{
    public class MInventory
    {
        public int Luid { get; set; }
        public string Lno { get; set; }
        public string Ltype { get; set; }
        public string LPdate { get; set; }
        public int LCuid { get; set; }
        public int LWuid { get; set; }
        public string LRemark { get; set; }
        public string Luser { get; set; }
        public string LdateTime { get; set; }
    }
}
