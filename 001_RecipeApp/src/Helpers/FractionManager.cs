using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace RecipeApp.Helpers
{
    /// <summary>
    /// Reads and writes the leading quantity of an ingredient line, e.g. "1 1/2" in
    /// "1 1/2 cups flour".
    /// </summary>
    public static class FractionManager
    {
        // A mixed number, a fraction, or a whole or decimal number at the start of the text.
        static readonly Regex quantity = new Regex(@"^\s*(\d+\s+\d+/\d+|\d+/\d+|\d+(\.\d+)?)");

        /// <summary>
        /// The leading quantity, or "" when the text does not start with one.
        /// </summary>
        public static string ExtractFraction(string text)
        {
            var match = quantity.Match(text);
            return match.Success ? match.Groups[1].Value : "";
        }

        /// <summary>
        /// "1 1/2" gives 1.5, "3/4" gives 0.75, "2" gives 2 and "" gives 0.
        /// </summary>
        public static double FractionToDouble(string fraction)
        {
            double total = 0;
            foreach (var part in fraction.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pieces = part.Split('/');
                total += pieces.Length == 2
                    ? double.Parse(pieces[0], CultureInfo.InvariantCulture) / double.Parse(pieces[1], CultureInfo.InvariantCulture)
                    : double.Parse(part, CultureInfo.InvariantCulture);
            }
            return total;
        }

        /// <summary>
        /// Writes a number as a whole part and the nearest fraction with a denominator up to 16,
        /// e.g. 0.5 gives "1/2" and 1.5 gives "1 1/2".
        /// </summary>
        public static string DoubleToFraction(double value)
        {
            var whole = (int)Math.Floor(value);
            var rest = value - whole;
            int numerator = 0, denominator = 1;
            for (var d = 1; d <= 16; d++)
            {
                var n = (int)Math.Round(rest * d);
                if (Math.Abs(rest - (double)n / d) < Math.Abs(rest - (double)numerator / denominator))
                {
                    numerator = n;
                    denominator = d;
                }
            }
            if (numerator == denominator)
            {
                whole++;
                numerator = 0;
            }
            if (numerator == 0)
                return whole.ToString();
            return whole > 0 ? whole + " " + numerator + "/" + denominator : numerator + "/" + denominator;
        }
    }
}
