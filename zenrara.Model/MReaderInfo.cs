/*
 * Pairs an int Handle, which starts at 0, with an Lxlh string.
 */
namespace zenrara.Model
{
    public class MReaderInfo
    {
        public int Handle { get; set; }
        public string Lxlh { get; set; }
    }
}
