using System.Globalization;

namespace Assets.com.cyborgAssets.utils.strings
{
    /// <summary>
    /// Short display strings for scores and progress. A dot is always the decimal separator, so
    /// the strings read the same on every device language.
    /// </summary>
    public static class StringFormatterCyborg
    {
        static readonly string[] kmbtSuffixes = { "", "K", "M", "B", "T" };

        /// <summary>
        /// Shortens a value with a thousand (K), million (M), billion (B) or trillion (T) suffix and
        /// at most two decimals: 999 stays "999", 1500 gives "1.5K", 1234567 gives "1.23M".
        /// Decimals are cut, not rounded, so 999999 gives "999.99K" and never "1000K".
        /// </summary>
        public static string GetKMBTString(long value)
        {
            bool isNegative = value < 0;
            // Worked on unsigned so that even long.MinValue has a magnitude.
            ulong magnitude = isNegative ? (ulong)(-(value + 1)) + 1 : (ulong)value;

            int suffixIndex = 0;
            ulong divisor = 1;
            while (magnitude / divisor >= 1000 && suffixIndex < kmbtSuffixes.Length - 1)
            {
                divisor *= 1000;
                suffixIndex++;
            }

            ulong whole = magnitude / divisor;
            ulong hundredths = (magnitude % divisor) * 100 / divisor;

            string result = whole.ToString(CultureInfo.InvariantCulture);
            if (hundredths != 0)
            {
                if (hundredths % 10 == 0)
                {
                    result += "." + (hundredths / 10).ToString(CultureInfo.InvariantCulture);
                }
                else
                {
                    result += "." + hundredths.ToString("00", CultureInfo.InvariantCulture);
                }
            }
            result += kmbtSuffixes[suffixIndex];

            return isNegative ? "-" + result : result;
        }

        /// <summary>
        /// A 0 to 1 ratio as a percentage with two decimals and the sign, ready for a label: 0.4567
        /// gives "45.67%", 1 gives "100.00%". Ratios above 1 go past 100%.
        /// </summary>
        public static string GetPercentage_DD_FF(float ratio0To1)
        {
            double percentage = ratio0To1 * 100d;
            return percentage.ToString("0.00", CultureInfo.InvariantCulture) + "%";
        }
    }
}
