/*
 * Pairs a Clname string with a Clval string; both are null until set.
 */
namespace zenrara.Model
{
    public class MCloums
    {
        public string Clname { get; set; }
        public string Clval { get; set; }
    }
}
