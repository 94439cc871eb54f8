/*
 * Holds an int Luid with contact, phone, email and free-text LImprove strings.
 */
namespace zenrara.Model
{
    public class MImprove
    {
        public int Luid { get; set; }
        public string LContact { get; set; }
        public string LPhone { get; set; }
        public string LEMail { get; set; }
        public string LImprove { get; set; }
    }
}
