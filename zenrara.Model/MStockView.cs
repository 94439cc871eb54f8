/*
 * Flat read row made of LAuid, Lepc, ten Lval strings, the names Cname, Wname, Pname and SupName,
 * Pno, and two dates stored as strings.
 */
namespace zenrara.Model
{
    public class MStockView
    {
        /// <summary>
        /// LAuid is the only int. Every other field, including LDateTime and LFDate, is a string
        /// and starts null.
        /// </summary>
        public int LAuid { get; set; }
        public string Lepc { get; set; }
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }
        public string Lval04 { get; set; }
        public string Lval05 { get; set; }
        public string Lval06 { get; set; }
        public string Lval07 { get; set; }
        public string Lval08 { get; set; }
        public string Lval09 { get; set; }
        public string Lval10 { get; set; }
        /// <summary>
        /// Cname, Wname and Pname hold names, not the LCuid, LWuid and LPuid ints used in other
        /// models.
        /// </summary>
        public string Cname { get; set; }
        public string Wname { get; set; }
        public string Pname { get; set; }
        public string SupName { get; set; }
        public string Pno { get; set; }
        public string LDateTime { get; set; }
        public string LFDate { get; set; }
    }
}
