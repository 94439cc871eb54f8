/*
 * Holds Luid, LAuid, Lxlh, Lepc, LUser and LDatetime, the same six names and types as in
 * MOutboundrecord.
 */
namespace zenrara.Model
{
    public class MNoticeUnmanned
    {
        public int Luid { get; set; }
        public int LAuid { get; set; }
        public string Lxlh { get; set; }
        public string Lepc { get; set; }
        public string LUser { get; set; }
        public string LDatetime { get; set; }
    }
}
