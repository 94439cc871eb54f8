/*
 * Flat row holding int LASuid and LAuid, Lepc, Lpo, ten Lval columns, an int Lqty, Ljz, a remark,
 * LSname and LZDdate.
 */
namespace zenrara.Model
{
    public class Mv_LabelPrintView
    {
        /// <summary>
        /// LASuid and LAuid have the same names and int types as in MInventorySub.
        /// </summary>
        public int LASuid { get; set; }
        public int LAuid { get; set; }
        public string Lepc { get; set; }
        public string Lpo { get; set; }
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
        public int Lqty { get; set; }
        public string Ljz { get; set; }
        public string LRemark { get; set; }
        /// <summary>
        /// LSname is a name string; there is no LSuid int in this row.
        /// </summary>
        public string LSname { get; set; }
        public string LZDdate { get; set; }
    }
}
