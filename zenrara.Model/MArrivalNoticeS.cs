/*
 * Flat record that joins the ten MArrivalNotice fields with per-line fields: Lepc, three Lval
 * texts, a price, a quantity, a sum and a second remark.
 */
namespace zenrara.Model
{
    public class MArrivalNoticeS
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
        /// None of the fields from here on exist in MArrivalNotice. LZRemark is separate from
        /// LRemark, so setting one leaves the other unchanged.
        /// </summary>
        public string Lepc { get; set; }
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }

        /// <summary>
        /// Lprice and Lsum are decimal here but string in MArrivalNoticeSub, so copying values
        /// between the two needs a conversion.
        /// </summary>
        public decimal Lprice { get; set; }
        public int Lqty { get; set; }
        public decimal Lsum { get; set; }
        public string LZRemark { get; set; }
    }
}
