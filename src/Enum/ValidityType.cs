namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>有效期类型</summary>
    public enum ValidityType
    {
        /// <summary>固定时间内</summary>
        FixedRange = 0,
        /// <summary>固定天数有效</summary>
        FixedDay = 1,
        /// <summary>永久有效</summary>
        ForeverRange = 2,
        /// <summary>相对时间，相对于领取时的时间</summary>
        Relative = 3
    }
}
