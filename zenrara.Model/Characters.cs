/*
 * Plain record holding an int Luid, an Lname string, an LEnabled flag and a description.
 */
namespace zenrara.Model
{
    public class Characters
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public bool LEnabled { get; set; }
        public string LDescription { get; set; }
    }
}
