/*
 * Holds two ints, Luid and LUuid, and text fields for LPrefix, Lsto, Lotl, Lpd, Ltitle and the
 * company contact details.
 */
namespace zenrara.Model
{
    public class MConfig
    {
        public int Luid { get; set; }
        public int LUuid { get; set; }
        public string LPrefix { get; set; }
        public string Lsto { get; set; }
        public string Lotl { get; set; }
        public string Lpd { get; set; }
        /// <summary>
        /// LIsEPC is the only bool in this class and reads false until set.
        /// </summary>
        public bool LIsEPC { get; set; }
        public string Ltitle { get; set; }
        public string LCompany { get; set; }
        public string LPrincipal { get; set; }
        public string LPhone { get; set; }
        public string Laddres { get; set; }
    }
}
