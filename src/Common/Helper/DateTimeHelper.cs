namespace QuaviNia.XTime.Common.Helper
{
    public static class DateTimeHelper
    {
        /// <summary>
        /// The local time of a Unix timestamp in milliseconds.
        /// </summary>
        public static DateTime GetDateTimeMilliseconds(long milliseconds)
        {
            return DateTimeOffset.FromUnixTimeMilliseconds(milliseconds).LocalDateTime;
        }
    }
}
