/*
 * Holds two flat records. The first repeats MPositions but has an LCname string where MPositions
 * has the LCuid and LWuid ints.
 */
namespace zenrara.Model
{
    public class MPositionsWarehouse
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public string Lno { get; set; }
        public string Lprincipal { get; set; }
        public string LrnCount { get; set; }
        public string LCname { get; set; }
        public string Lremark { get; set; }
        public bool LEnabled { get; set; }
    }

    /// <summary>
    /// Pairs LCuid and Cname with Puid and Pname, so one instance holds exactly one LCuid–Puid
    /// combination with both names.
    /// </summary>
    public class MCargoareaPositions  {
        public int LCuid { get; set; }
        public string Cname { get; set; }
        public int Puid { get; set; }
        public string Pname { get; set; }
    }
}
