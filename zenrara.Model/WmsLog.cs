/*
 * Entity whose int Luid is marked as the key. Ldate is a string here, while MWMSLog uses DateTime
 * for the same name.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zenrara.Model
{
    public class WmsLog
    {
        [Key]
        public int Luid { get; set; }

        public string Luser { get; set; }

        public string Ldate { get; set; }

        public string Lip { get; set; }

        public string LContent { get; set; }

        public string Lsql { get; set; }
    }
}
