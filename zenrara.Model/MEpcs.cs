/*
 * Holds an int Luid with EPC, Lno, Lname and Ltype strings, each null until set.
 */
namespace zenrara.Model
{
    public class MEpcs
    {
        public int Luid { get; set; }
        public string EPC { get; set; }
        public string Lno { get; set; }
        public string Lname { get; set; }
        public string Ltype { get; set; }
    }
}
