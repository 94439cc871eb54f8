/*
 * Flat row of two int keys, an Lepc, twenty Lval text columns and two long counts, KCqty and
 * PDqty.
 */
namespace zenrara.Model
{
    public class MInventoryQuerySub
    {
        public int Lsuid { get; set; }
        public int LAuid { get; set; }
        public string Lepc { get; set; }
        /// <summary>
        /// Lval01 to Lval20 are twenty separate properties with no indexer or array, so code must
        /// reach each column through its own property name.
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
        /// <summary>
        /// KCqty and PDqty are long, not int like Lqty elsewhere, so they can hold values above
        /// 2,147,483,647. Both default to 0.
        /// </summary>
        public long KCqty { get; set; }
        public long PDqty { get; set; }
    }
}
