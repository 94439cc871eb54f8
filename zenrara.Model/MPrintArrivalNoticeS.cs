/*
 * Flat record shaped like MArrivalNoticeS, but it has Sname, Cname and Wname strings where
 * MArrivalNoticeS has the LSuid, LCuid and LWuid ints.
 */
namespace zenrara.Model
{
    public class MPrintArrivalNoticeS
    {
        public int Luid { get; set; }
        public string Lpo { get; set; }
        public string Ltype { get; set; }
        public string LZDuser { get; set; }
        public string LJBuser { get; set; }
        public string LZDdate { get; set; }
        public string Sname { get; set; }
        public string Cname { get; set; }
        public string Wname { get; set; }
        public string LRemark { get; set; }

        /// <summary>
        /// Only three Lval columns, Lqty, Ljz and SRemark follow. Unlike MArrivalNoticeS, this
        /// record has no price or sum.
        /// </summary>
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }
        public int Lqty { get; set; }
        public string Ljz { get; set; }
        public string SRemark { get; set; }
    }
}
