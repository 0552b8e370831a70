using System;

namespace TimeSpanExtentions
{
    public static class TimeSpanExtentions
    {
        /// <summary>
        /// 1.5f.Seconds() is one and a half seconds.
        /// </summary>
        public static TimeSpan Seconds(this float seconds)
        {
            return TimeSpan.FromSeconds(seconds);
        }
    }
}
