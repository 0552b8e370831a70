using System;

namespace Drabelor
{
    /// <summary>
    /// Time util.
    /// </summary>
    public static class UnixTime
    {

        /// <summary>
        /// Occurred at 1970.
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Convert to unix time.
        /// </summary>
        /// <returns>The unix time.</returns>
        /// <param name="dateTime">Date time.</param>
        public static long ToUnixTime(DateTime dateTime)
        {
            // Local and Unspecified kinds are both shifted as local time to UTC before subtracting
            // the UTC epoch.
            dateTime = dateTime.ToUniversalTime();
            TimeSpan span = (dateTime - UnixEpoch);
            // The cast truncates toward zero, dropping fractional seconds; -1.5 seconds becomes
            // -1.
            return (long)span.TotalSeconds;
        }

        /// <summary>
        /// From unix time.
        /// </summary>
        /// <returns>The unix time.</returns>
        /// <param name="unixTime">Unix time.</param>
        public static DateTime FromUnixTime(long unixTime)
        {
            // The result is local time, so passing it back to ToUnixTime gives the same seconds.
            return UnixEpoch.AddSeconds(unixTime).ToLocalTime();
        }


        /// <summary>
        /// From unix time.
        /// </summary>
        /// <returns>The unix time.</returns>
        /// <param name="unixTime">Unix time.</param>
        public static DateTime FromUnixTime(string unixTime)
        {
            // Throws on null, non-numeric or out-of-range text.
            return UnixEpoch.AddSeconds(long.Parse(unixTime)).ToLocalTime();
        }

        /// <summary>
        /// From unix time.
        /// </summary>
        /// <returns>The unix time.</returns>
        /// <param name="unixTime">Unix time.</param>
        public static DateTime FromUnixTime(int unixTime)
        {
            return UnixEpoch.AddSeconds(unixTime).ToLocalTime();
        }

        /// <summary>
        /// From unix time.
        /// </summary>
        /// <returns>The unix time.</returns>
        /// <param name="unixTime">Unix time.</param>
        public static DateTime FromUnixTime(double unixTime)
        {
            return UnixEpoch.AddSeconds(unixTime).ToLocalTime();
        }


        /// <summary>
        /// From unix time.
        /// </summary>
        /// <returns>The unix time.</returns>
        /// <param name="unixTime">Unix time.</param>
        public static DateTime FromUnixTime(float unixTime)
        {
            // A float keeps about seven significant digits, so present-day second counts can be
            // off by about a minute.
            return UnixEpoch.AddSeconds(unixTime).ToLocalTime();
        }

    }
}
