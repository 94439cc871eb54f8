/*
 * Holds three flat records. MShippingNoticeS joins the MShippingNotice header fields with one
 * line's values and adds CusName, Cname and Wname next to their int ids.
 */
namespace zenrara.Model
{
    public class MShippingNoticeS
    {
        public int SPUid { get; set; }
        public string Lso { get; set; }
        public string Ltype { get; set; }
        public int LCuid { get; set; }
        public string CusName { get; set; }
        public int Luid { get; set; }
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }
        public string Lval04 { get; set; }
        public string Lval05 { get; set; }
        public decimal Lprice { get; set; }
        /// <summary>
        /// LCqty and LCsum use the names from MShippingNoticeSub, while MPrintShippingNoticeS calls
        /// the same kind of values Lqty and Lsum.
        /// </summary>
        public int LCqty { get; set; }
        public decimal LCsum { get; set; }
        public int LCFuid { get; set; }
        public string Cname { get; set; }
        public int LWFuid { get; set; }
        public string Wname { get; set; }
        /// <summary>
        /// ZRemark and LRemark are two separate strings, so setting one leaves the other unchanged.
        /// </summary>
        public string ZRemark { get; set; }
        public string LZDuser { get; set; }
        public string LJBuser { get; set; }
        public string LZDdate { get; set; }
        public string LRemark { get; set; }
    }

    /// <summary>
    /// Similar layout in which Lno takes the place of Lso. LCusName, LCName and LWName are names
    /// only, and Luid is the only int id.
    /// </summary>
    public class MPrintShippingNoticeS
    {
        public int Luid { get; set; }
        public string Lno { get; set; }
        public string Ltype { get; set; }
        public string LZDuser { get; set; }
        public string LJBuser { get; set; }
        public string LZDdate { get; set; }
        public string LCusName { get; set; }
        public string LCName { get; set; }
        public string LWName { get; set; }
        public string LRemark { get; set; }

        public string Lepc { get; set; }
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }
        public decimal Lprice { get; set; }
        public int Lqty { get; set; }
        public decimal Lsum { get; set; }
        /// <summary>
        /// LHW here and Lhw in MShippingView differ only in letter case, so case-sensitive name
        /// matching does not pair them.
        /// </summary>
        public string LHW { get; set; }
        public string LZRemark { get; set; }
    }

    /// <summary>
    /// Short row of Luid, Lepc, three Lval columns and Lhw, with no quantities or prices.
    /// </summary>
    public class MShippingView  {
        public int Luid { get; set; }
        public string Lepc { get; set; }
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }
        public string Lhw { get; set; }
    }
}
