/*
 * Checks an alias by replacing each CJK ideograph with two letters and then requiring 4 to 10
 * ASCII letters or digits. This lets 2 to 5 ideographs, or a mix of both, pass.
 */
using Nornerio.CoreData;
using Nornerio.CoreData.Prop;
using System;
using UniRx;

namespace Components.Prop
{
    public static class AliasNameRule
    {
        public const string RuleText = "2-5个中文/4-10个英文";

        public static bool IsValid(string rawStr)
        {
            var chStr2AA = System.Text.RegularExpressions.Regex.Replace(rawStr, "[\u4e00-\u9fa5]", "aa");
            return System.Text.RegularExpressions.Regex.IsMatch(chStr2AA, "^[a-zA-Z0-9]{4,10}\\z");
        }
    }
}
