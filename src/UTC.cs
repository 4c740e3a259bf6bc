/*
 * Converts a millisecond offset from the J2000 noon epoch into a DateTime, printed to the
 * millisecond.
 */
using System;

namespace telroNo
{
    public class UTC
    {
        public DateTime UtcDateTime { get; private set; }
        public UTC(double utcVal)
        {
            DateTime j2000 = new DateTime(2000, 1, 1, 12, 0, 0);
            // 86400000 milliseconds make one day.
            UtcDateTime = j2000.AddDays(utcVal / 86400000.0);
        }

        public override string ToString()
        {
            return UtcDateTime.ToString("yyyy-MM-dd HH:mm:ss.fff");
        }
    }
}
