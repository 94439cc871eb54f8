/*
 * Record with an int Luid, Lepc, twenty LVal string columns, creator and updater fields, an int
 * LLowQty and Ltype.
 */
using System;

namespace zenrara.Model
{
    public class WmsData
    {
        public int Luid { get; set; }
        public string Lepc { get; set; }
        /// <summary>
        /// LVal01 to LVal20 use a capital V, unlike the Lval names in MPrintrecord and
        /// MInventoryQuerySub, so case-sensitive name matching treats them as different properties.
        /// </summary>
        public string LVal01 { get; set; }
        public string LVal02 { get; set; }
        public string LVal03 { get; set; }
        public string LVal04 { get; set; }
        public string LVal05 { get; set; }
        public string LVal06 { get; set; }
        public string LVal07 { get; set; }
        public string LVal08 { get; set; }
        public string LVal09 { get; set; }
        public string LVal10 { get; set; }
        public string LVal11 { get; set; }
        public string LVal12 { get; set; }
        public string LVal13 { get; set; }
        public string LVal14 { get; set; }
        public string LVal15 { get; set; }
        public string LVal16 { get; set; }
        public string LVal17 { get; set; }
        public string LVal18 { get; set; }
        public string LVal19 { get; set; }
        public string LVal20 { get; set; }
        public string LNewUser { get; set; }
        /// <summary>
        /// LNewDate is a DateTime but LUpdate is a string, so the two dates are handled
        /// differently; LNewDate holds DateTime.MinValue until set.
        /// </summary>
        public DateTime LNewDate { get; set; }
        public string LUpUser { get; set; }
        public string LUpdate { get; set; }
        /// <summary>
        /// LLowQty is an int and is 0 when not set.
        /// </summary>
        public int LLowQty { get; set; }
        public string Ltype { get; set; }
    }
}
