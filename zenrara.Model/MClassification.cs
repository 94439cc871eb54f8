namespace zenrara.Model
{
    /// <summary>
    /// Holds two int keys, Luid and Lcuid, with a name, an LEnabled flag and a remark.
    /// </summary>
    public class MClassification
    {
        public int Luid { get; set; }
        public int Lcuid { get; set; }
        public string Lname { get; set; }
        public bool LEnabled { get; set; }
        public string LRemark { get; set; }
    }
}
