/*
 * Has the same six properties as MNoticeUnmanned, with Lepc and Lxlh in swapped order. LDatetime
 * is a string.
 */
namespace zenrara.Model
{
    public class MOutboundrecord
    {
        public int Luid { get; set; }
        public int LAuid { get; set; }
        public string Lepc { get; set; }
        public string Lxlh { get; set; }
        public string LUser { get; set; }
        public string LDatetime { get; set; }
    }
}
