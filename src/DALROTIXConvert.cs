using System;
using System.Globalization;
using System.IO;

namespace DALROTIX
{
    /// <summary>
    /// Tolerant conversions of text to values.
    /// </summary>
    public static class DALROTIXConvert
    {
        /// <summary>The text without the characters that a file name cannot hold.</summary>
        public static string ValidFileName(string inText)
        {
            foreach (char bad in Path.GetInvalidFileNameChars())
            {
                inText = inText.Replace(bad.ToString(), "");
            }
            return inText.Replace("\\", "").Replace(":", "");
        }

        /// <summary>The whole number in the text; blank or invalid text gives 0.</summary>
        public static int Int(string inText)
        {
            int result;
            int.TryParse(inText, out result);
            return result;
        }

        /// <summary>The number in the text; blank or invalid text gives 0.</summary>
        public static double Double(string inText)
        {
            double result;
            double.TryParse(inText, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
            return result;
        }

        /// <summary>Whether the text is a number.</summary>
        public static bool IsNumeric(string inText)
        {
            double result;
            return double.TryParse(inText, NumberStyles.Any, CultureInfo.CurrentCulture, out result);
        }

        /// <summary>True for null, empty or white-space text.</summary>
        public static bool IsBlank(string inText)
        {
            return string.IsNullOrEmpty(inText) || inText.Trim().Length == 0;
        }

        /// <summary>
        /// The price rounded as the company's price-rounding setting says: to the number of
        /// decimals it holds (0 to 5; any other number counts as 2) while it is on, else unchanged.
        /// </summary>
        public static double Rounding(ParmletValue roundingParmlet, double value)
        {
            if (!roundingParmlet.Enabled)
            {
                return value;
            }
            int digits = Int(roundingParmlet.ParmValue);
            if (digits < 0 || digits > 5)
            {
                digits = 2;
            }
            return Rounding(enRoundingType.Full, digits, value);
        }

        /// <summary>The value rounded to <paramref name="digits"/> decimals; Full rounds halves away from zero.</summary>
        public static double Rounding(enRoundingType roundingType, int digits, double value)
        {
            return Math.Round(value, digits, MidpointRounding.AwayFromZero);
        }
    }

    /// <summary>How a value is rounded: Full is ordinary rounding, halves away from zero.</summary>
    public enum enRoundingType
    {
        Full
    }

    /// <summary>
    /// The base of the accounting host's text and value conversions.
    /// </summary>
    public class CCRQConvert
    {
        /// <summary>Splits "Customer:Job" into the customer and the job (the rest after the first colon; "" when none).</summary>
        public static void NameSplitCustomer(string fullName, out string customer, out string project)
        {
            fullName = fullName ?? "";
            int colon = fullName.IndexOf(':');
            customer = colon < 0 ? fullName : fullName.Substring(0, colon);
            project = colon < 0 ? "" : fullName.Substring(colon + 1);
        }

        /// <summary>Splits "Parent:Sub" into the item's own name (after the last colon) and its parent ("" when none).</summary>
        public static void NameSplitItem(string fullName, out string subItem, out string parent)
        {
            fullName = fullName ?? "";
            int colon = fullName.LastIndexOf(':');
            subItem = fullName.Substring(colon + 1);
            parent = colon < 0 ? "" : fullName.Substring(0, colon);
        }
    }
}
