/*
 * Holds int Luid, LAuid and Lqty, and string Lprice, Lsum and LRemark. Price and sum are text, not
 * numbers.
 */
namespace zenrara.Model
{
    public class MArrivalNoticeSub
    {
        public int Luid { get; set; } 
        public int LAuid { get; set; } 
        public int Lqty { get; set; } 
        public string Lprice { get; set; } 
        public string Lsum { get; set; } 
        public string LRemark { get; set; } 
    }
}
