/*
 * Uses the same property names as WmsLog, but Luid is a string and Ldate a DateTime, so copying
 * between the two needs conversion.
 */
using System;

namespace zenrara.Model
{
    public class MWMSLog
    {
        public string Luid { get; set; }
        public string Luser { get; set; }
        public DateTime Ldate { get; set; }
        public string Lip { get; set; }
        public string LContent { get; set; }
        public string Lsql { get; set; }
    }
}
