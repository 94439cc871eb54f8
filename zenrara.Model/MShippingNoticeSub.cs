/*
 * Holds int Lsuid, LAuid and LCqty, decimal Lprice and LCsum, and a remark. Price and sum are
 * decimal here, unlike in MArrivalNoticeSub.
 */
namespace zenrara.Model
{
    public class MShippingNoticeSub
    {
        public int Lsuid { get; set; }
        public int LAuid { get; set; }
        public decimal Lprice { get; set; }
        public int LCqty { get; set; }
        public decimal LCsum { get; set; }
        public string LRemark { get; set; }
    }
}
