/*
 * Lists the sign-in prizes, each pairing a SignInPrizeType with a Count.
 */
using QuaviNia.XTime.Shop.Enum;
using System.Collections.Generic;

namespace QuaviNia.XTime.Shop.Config
{
    public class SignInPrizeConfig
    {
        public List<SignInPrize> SignInPrizes { get; set; }
    }

    public class SignInPrize
    {
        public SignInPrizeType Prize { get; set; }
        public int Count { get; set; }
    }
}
