/*
 * Entity whose Luid is marked as the key through the DataAnnotations Key attribute. It holds Lno,
 * an int Lrose, a name, Lpwd, Lip, date and user strings, and a bool LStatus.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace zenrara.Model
{
    public class Users
    {
        [Key]
        public int Luid { get; set; }
        public string Lno { get; set; }
        /// <summary>
        /// Lrose is an int, and this class puts no range on it.
        /// </summary>
        public int Lrose { get; set; }
        public string Lname { get; set; }
        public string Lpwd { get; set; }
        public string LRemark { get; set; }
        public string Lip { get; set; }
        public string LDLdate { get; set; }
        public string LNewUser { get; set; }
        public string LNewDate { get; set; }
        public string LUpdateUser { get; set; }
        public string LUpdateDate { get; set; }
        /// <summary>
        /// LStatus is a bool here, unlike the int LStatus in MInventorySub, and defaults to false.
        /// </summary>
        public bool LStatus { get; set; }
    }
}
