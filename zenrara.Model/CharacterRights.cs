/*
 * Holds two int keys, Lcuid and LnameUid, and six bool flags that each default to false. The flag
 * names and LnameUid match those in MCharacterName.
 */
namespace zenrara.Model
{
    public class CharacterRights
    {
        public int Lcuid { get; set; }
        public int LnameUid { get; set; }
        public bool Lqx_in { get; set; }
        public bool Lqx_up { get; set; }
        public bool Lqx_de { get; set; }
        public bool Lqx_cx { get; set; }
        public bool Lqx_sh { get; set; }
        public bool Lqx_fsh { get; set; }
    }
}
