/*
 * Flat record of two int keys, Lepc, Llotno, Ljz, Lremark, LUser, a string LDateTime and twenty
 * Lval text columns.
 */
namespace zenrara.Model
{
    public class MPrintrecord
    {
        public int Luid { get; set; }
        public int LAuid { get; set; }
        public string Lepc { get; set; }
        public string Llotno { get; set; }
        public string Ljz { get; set; }
        public string Lremark { get; set; }
        public string LUser { get; set; }
        /// <summary>
        /// LDateTime is a string, so sorting by it gives text order, which matches time order only
        /// if the stored format sorts that way.
        /// </summary>
        public string LDateTime { get; set; }
        /// <summary>
        /// Lval01 to Lval20 match the names in MInventoryQuerySub exactly. WmsData spells them
        /// LVal01 to LVal20, so case-sensitive name matching treats those as different properties.
        /// </summary>
        public string Lval01 { get; set; }
        public string Lval02 { get; set; }
        public string Lval03 { get; set; }
        public string Lval04 { get; set; }
        public string Lval05 { get; set; }
        public string Lval06 { get; set; }
        public string Lval07 { get; set; }
        public string Lval08 { get; set; }
        public string Lval09 { get; set; }
        public string Lval10 { get; set; }
        public string Lval11 { get; set; }
        public string Lval12 { get; set; }
        public string Lval13 { get; set; }
        public string Lval14 { get; set; }
        public string Lval15 { get; set; }
        public string Lval16 { get; set; }
        public string Lval17 { get; set; }
        public string Lval18 { get; set; }
        public string Lval19 { get; set; }
        public string Lval20 { get; set; }
    }
}
