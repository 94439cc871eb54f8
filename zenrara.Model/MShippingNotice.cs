/*
 * Laid out like MArrivalNotice, except that Lso replaces Lpo and the three int links are LCuid,
 * LCFuid and LWFuid. LDateTime is a string.
 */
namespace zenrara.Model
{
    public class MShippingNotice
    {
        public int Luid { get; set; }
        public string Lso { get; set; }
        public string Ltype { get; set; }
        public string LZDuser { get; set; }
        public string LJBuser { get; set; }
        public string LZDdate { get; set; }
        public int LCuid { get; set; }
        public int LCFuid { get; set; }
        public int LWFuid { get; set; }
        public string LRemark { get; set; }
        public string LDateTime { get; set; }
    }
}
