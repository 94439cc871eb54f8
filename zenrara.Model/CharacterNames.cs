/*
 * Plain holder that pairs an int Luid with a string Lnames; it has no other members.
 */
namespace zenrara.Model
{
    public class CharacterNames
    {
        public int Luid { get; set; }
        public string Lnames { get; set; }
    }
}
