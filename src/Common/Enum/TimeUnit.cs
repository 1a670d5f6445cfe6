namespace QuaviNia.XTime.Common.Enum
{
    /// <summary>有效期的时间单位：年，月，周，天</summary>
    public enum TimeUnit
    {
        /// <summary>年</summary>
        Year = 0,
        /// <summary>月</summary>
        Month = 1,
        /// <summary>周</summary>
        Week = 2,
        /// <summary>天</summary>
        Day = 3
    }
}
