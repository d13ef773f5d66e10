/*
 * Holds one row of wsShiborRate: the day it occurred and its M1, M3, M6 and M12 decimal rates.
 */
using System;

namespace COM
{
    /// <summary>
    /// 一天的Shibor利率
    /// </summary>
    public class wsShiborRateEntity
    {
        public DateTime OccurTime { get; set; }

        public decimal M1 { get; set; }

        public decimal M3 { get; set; }

        public decimal M6 { get; set; }

        public decimal M12 { get; set; }
    }
}
