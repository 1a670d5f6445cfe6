namespace QuaviNia.XTime.Shop.Enum
{
    /// <summary>限时促销类型 0 优先 1 随机 2 先到先得</summary>
    public enum TimeLimitType
    {
        /// <summary>优先</summary>
        Priority = 0,
        /// <summary>随机</summary>
        Random = 1,
        /// <summary>先到先得（普通）</summary>
        Normal = 2
    }
}
