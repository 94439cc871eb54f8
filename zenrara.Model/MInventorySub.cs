/*
 * Five int properties and one Lepc string. LStatus is an int here but a bool in Users.
 */
namespace zenrara.Model
{
    public class MInventorySub
    {
        public int LSuid { get; set; }
        public int LASuid { get; set; }
        public int LAuid { get; set; }
        public string Lepc { get; set; }
        public int LPuid { get; set; }
        public int LStatus { get; set; }
    }
}
