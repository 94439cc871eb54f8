/*
 * Row with an int LPuid, LName, Lepc, three LVal strings, Ltid, an int Lqty, a DateTime Ldate and
 * an int LSuid.
 */
using System;

namespace zenrara.Model
{
    public class MStock
    {
        public int LPuid { get; set; }
        public string LName { get; set; }
        public string Lepc { get; set; }
        public string LVal01 { get; set; }
        public string LVal02 { get; set; }
        public string LVal03 { get; set; }
        public string Ltid { get; set; }
        public int Lqty { get; set; }
        /// <summary>
        /// Ldate is a DateTime struct, so when unset it holds DateTime.MinValue, not null.
        /// </summary>
        public DateTime Ldate { get; set; }
        public int LSuid { get; set; }
    }
}
