namespace QuaviNia.XTime.Shop.Properties.Marketings
{
    /// <summary>
    /// Lengths used in the entities' [MaxLength] attributes.
    /// </summary>
    public class CommonConsts
    {
        public const int TWENTY = 20;
        public const int THIRTY_TWO = 32;
        public const int ZERO_FIFTY = 50;
        public const int ONE_HUNDRED = 100;
        public const int TWO_HUNDRED = 200;
        public const int FIVE_HUNDRED = 500;
        public const int ONE_THOUSAND = 1000;
    }
}
