/*
 * Holds an int Luid with Lxlh, LWname and LRemark strings.
 */
namespace zenrara.Model
{
    public class MStorehouse
    {
        public int Luid { get; set; }
        public string Lxlh { get; set; }
        public string LWname { get; set; }
        public string LRemark { get; set; }
    }
}
