/*
 * Flat row combining the MArrivalNotice header fields, each link id with its name (LSuid/Sname,
 * LCuid/Cname, LWuid/Wname), ten Lval columns, line fields, a status and a string LDateTime.
 */
namespace zenrara.Model
{
    public class Mv_ArrivalNoticeView
    {
        public int Luid { get; set; }
        public string Lpo { get; set; }
        public string Ltype { get; set; }
        public string LJBuser { get; set; }
        public string LZDuser { get; set; }
        public string LZDdate { get; set; }
        public int LSuid { get; set; }
        public string Sname { get; set; }
        public int LCuid { get; set; }
        public string Cname { get; set; }
        public int LWuid { get; set; }
        public string Wname { get; set; }
        public string LRemark { get; set; }

        /// <summary>
        /// This row has ten Lval columns, compared with three in MArrivalNoticeS and twenty in
        /// MPrintrecord.
        /// </summary>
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
        /// LAuid, Lqty, Lprice, Lsum and SRemark correspond to LAuid, Lqty, Lprice, Lsum and
        /// LRemark in MArrivalNoticeSub. Lprice and Lsum are strings in both.
        /// </summary>
        public int LAuid { get; set; }
        public int Lqty { get; set; }
        public string Lprice { get; set; }
        public string Lsum { get; set; }
        public string SRemark { get; set; }

        /// <summary>
        /// LStatus is an int, as in MInventorySub, and is 0 when not set.
        /// </summary>
        public int LStatus { get; set; }
        public string LDateTime { get; set; }
    }
}
