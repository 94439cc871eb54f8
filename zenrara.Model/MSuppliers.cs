/*
 * Same layout as MCustomers, except Lbuyer and Lsource replace Lbank and LTaxId. LNewUser,
 * LNewDate, LUpUser and LUpdate are strings in both.
 */
namespace zenrara.Model
{
    public class MSuppliers
    {
        public int Luid { get; set; }
        public string Lno { get; set; }
        public string Lname { get; set; }
        public string Lbuyer { get; set; }
        public string Lsource { get; set; }
        public string LContact { get; set; }
        public string LAddress { get; set; }
        public string LRemark { get; set; }
        public string LNewUser { get; set; }
        public string LNewDate { get; set; }
        public string LUpUser { get; set; }
        public string LUpdate { get; set; }
    }
}
