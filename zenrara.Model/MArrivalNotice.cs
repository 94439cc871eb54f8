/*
 * Record made of text fields for Lpo, Ltype, the two user names and LZDdate, plus three int links:
 * LSuid, LCuid and LWuid. Its first ten properties reappear in MArrivalNoticeS with the same
 * names.
 */
namespace zenrara.Model
{
    public class MArrivalNotice
    {
        public int Luid { get; set; }
        public string Lpo { get; set; }
        public string Ltype { get; set; }
        public string LZDuser { get; set; }
        public string LJBuser { get; set; }
        public string LZDdate { get; set; }
        public int LSuid { get; set; }
        public int LCuid { get; set; }
        public int LWuid { get; set; }
        public string LRemark { get; set; }
        /// <summary>
        /// LDateTime has no counterpart in MArrivalNoticeS.
        /// </summary>
        public string LDateTime { get; set; }
    }
}
