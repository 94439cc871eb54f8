/*
 * Holds Lip, Lport, Lxlh and Lwz strings and two ints, Ltype and Ltypes. Lport is text, not a
 * number.
 */
namespace zenrara.Model
{
    public class MReaders
    {
        public string Lip { get; set; }
        public string Lport { get; set; }
        public int Ltype { get; set; }
        public int Ltypes { get; set; }
        public string Lxlh { get; set; }
        public string Lwz { get; set; }
    }
}
