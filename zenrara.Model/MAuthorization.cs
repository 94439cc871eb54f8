/*
 * Holds three string properties, each null until set; nothing checks them.
 */
namespace zenrara.Model
{
    public class MAuthorization
    {
        public string LAuthorizationC { get; set; }
        public string LAuthorizationCC { get; set; }
        public string LAuthorizationD { get; set; }
    }
}
