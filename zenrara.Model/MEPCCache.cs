/*
 * Pairs an EPC string with an Lxlh string; both are null until set.
 */
namespace zenrara.Model
{
    public class MEPCCache
    {
        public string EPC { get; set; }
        public string Lxlh { get; set; }
    }
}
