namespace zenrara.Model
{
    /// <summary>
    /// Name plus six bool flags, each false until set. CharacterRights holds the same six flags.
    /// </summary>
    public class MCharacterName
    {
        public int LnameUid { get; set; }
        public string Lnames { get; set; }
        public bool Lqx_in { get; set; }
        public bool Lqx_up { get; set; }
        public bool Lqx_de { get; set; }
        public bool Lqx_cx { get; set; }
        public bool Lqx_sh { get; set; }
        public bool Lqx_fsh { get; set; }
    }
}
