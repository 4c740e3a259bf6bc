/*
 * Holds an angle in decimal degrees and builds a signed degrees-minutes-seconds string once, at
 * construction, which ToString returns. Integer inputs are hundredths of an arcsecond and are
 * turned into degrees first. The longitude, latitude, azimuth, altitude and declination subclasses
 * add no behaviour. Right ascension replaces the string with an hours-minutes-seconds form,
 * dividing degrees by 15.
 */
using System;

namespace telroNo
{
    public abstract class Angle
    {
        public double DecimalValue { get; private set; }
        protected string angleStr;
        protected int deg;
        protected int min;
        protected double sec;

        /// <summary>
        /// 360000 hundredths of an arcsecond make one degree, so an input of 360000 gives 1.0
        /// degree.
        /// </summary>
        public Angle(int hundredthSeconds) :
            this(hundredthSeconds / 360000.0)
        {
        }

        public Angle(double degrees)
        {
            DecimalValue = degrees;
            sec = degrees * 3600.0;
            // The cast truncates toward zero, so an angle between 0 and -1 degree gets a zero
            // degree field; the sign is written before the field instead.
            deg = (int)degrees;
            // The remainder keeps only the fraction of a degree, in arcseconds, made positive so
            // minutes and seconds carry no sign; for -1.5 degrees, -5400 % 3600 is -1800, which
            // gives 30m 0.0s.
            sec = Math.Abs(sec % 3600.0);
            min = (int)(sec / 60.0);
            sec = sec % 60.0;

            angleStr = string.Format("{0}{1:D2}d {2:D2}m {3:F1}s", degrees < 0 ? "-" : "", Math.Abs(deg), min, sec);
        }
        public override string ToString()
        {
            return angleStr;
        }
    }


    public class Longitude : Angle
    {
        public Longitude(double degrees) 
            : base(degrees)
        {
        }
        public Longitude(int hundredthSeconds)
            : base(hundredthSeconds)
        {
        }
    }

    public class Latitude : Angle
    {
        public Latitude(double degrees)
            : base(degrees)
        {
        }
        public Latitude(int hundredthSeconds)
            : base(hundredthSeconds)
        {
        }
    }

    public class Azimuth : Angle
    {
        public Azimuth(double degrees)
            : base(degrees)
        {
        }
        public Azimuth(int hundredthSeconds)
            : base(hundredthSeconds)
        {
        }
    }

    public class Altitude : Angle
    {
        public Altitude(double degrees)
            : base(degrees)
        {
        }
        public Altitude(int hundredthSeconds)
            : base(hundredthSeconds)
        {
        }
    }

    public class RightAscension : Angle
    {
        public RightAscension(double degrees) : base(degrees)
        {
            // This runs after the base constructor, so angleStr is overwritten while the inherited
            // fields keep the degree breakdown; 187.5 degrees is 12.5 hours and formats as 12h 30m
            // 0.0s.
            double hours = degrees / 15.0;

            double sec = hours * 3600;
            int wholeHours = (int)hours;
            sec = Math.Abs(sec % 3600.0);
            int min = (int)(sec / 60.0);
            sec = sec % 60.0;

            angleStr = string.Format("{0:D2}h {1:D2}m {2:F1}s", wholeHours, min, sec);
        }


        /// <summary>
        /// Chains to this class's double constructor, not to the base, so integer input also gets
        /// the hours format.
        /// </summary>
        public RightAscension(int hundredthSeconds)
            : this(hundredthSeconds / 360000.0)
        {
        }
    }

    public class Declination : Angle
    {
        public Declination(double degrees) : base(degrees)
        {
        }
        public Declination(int hundredthSeconds)
            : base(hundredthSeconds)
        {
        }
    }

}
