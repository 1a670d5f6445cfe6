using System.Security.Cryptography;

namespace QuaviNia.XTime.Helper
{
    public static class RandomHelper
    {
        private const string Letters = "abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ";
        private const string Numbers = "0123456789";

        /// <summary>
        /// A random string of the given length, of letters and, when useNumbers is true, digits.
        /// </summary>
        public static string RandomStr(int length, bool useNumbers)
        {
            var chars = useNumbers ? Letters + Numbers : Letters;
            return RandomNumberGenerator.GetString(chars, length);
        }
    }
}
