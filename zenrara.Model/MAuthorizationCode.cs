/*
 * Wraps a single string Code, which stays null until assigned and is not checked.
 */
namespace zenrara.Model
{
    public class MAuthorizationCode
    {
        public string Code { get; set; }
    }
}
