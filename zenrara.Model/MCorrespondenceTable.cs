/*
 * Entity whose Luid is marked as the key through the DataAnnotations Key attribute, plus string
 * Lval, string LclsName and an LEnabled flag.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zenrara.Model
{
    public class MCorrespondenceTable
    {
        [Key]
        public int Luid { get; set; }
        public string Lval { get; set; }
        public string LclsName { get; set; }
        public bool LEnabled { get; set; }

    }
}
