/*
 * Shortens a long with Chinese ten-thousand units, dividing by 10000 at most three times; e.g.
 * 123456789 becomes 12345.6789万, then 1.23456789亿, printed 1.2亿 with the default format, while
 * values under 10000, negatives included, get no unit.
 */
namespace Components.Extend
{
	public static class NumberUtility
    {
        public static string ToFriendlyString(this long number, string numberFormat = "0.#")
        {
            string[] units = { "", "万", "亿", "兆" };
            int multiplier = 10000;
            double tmpNumber = number;

            int unitIndex = 0;
            while (unitIndex < units.Length - 1 && tmpNumber >= multiplier)
            {
                tmpNumber /= multiplier;
                unitIndex++;
            }
            return tmpNumber.ToString(numberFormat) + units[unitIndex];
        }
    }
}
