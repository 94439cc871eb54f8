/*
 * Holds two flat records. MWarehouse has Luid, text fields, an int LCuid and an LEnabled flag;
 * MCargoareaWarehouse repeats every field and adds an LCname string.
 */
namespace zenrara.Model
{
    public class MWarehouse
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public string Lprincipal { get; set; }
        public string Lmj { get; set; }
        /// <summary>
        /// Lmj, LHJCount, LEmployee and LAssets are strings, so any numbers stored in them are
        /// plain text.
        /// </summary>
        public string LHJCount { get; set; }
        public string LEmployee { get; set; }
        public string LAssets { get; set; }
        public int LCuid { get; set; }
        public string Lremark { get; set; }
        public bool LEnabled { get; set; }
    }

    public class MCargoareaWarehouse
    {
        public int Luid { get; set; }
        public string Lname { get; set; }
        public string Lprincipal { get; set; }
        public string Lmj { get; set; }
        public string LHJCount { get; set; }
        public string LEmployee { get; set; }
        public string LAssets { get; set; }
        public int LCuid { get; set; }
        /// <summary>
        /// LCname is the only field MWarehouse lacks, so dropping it leaves exactly the MWarehouse
        /// shape.
        /// </summary>
        public string LCname { get; set; }
        public string Lremark { get; set; }
        public bool LEnabled { get; set; }
    }
}
