using System;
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
    }

    /// <summary>
    /// The base of the accounting host's text and value conversions.
    /// </summary>
    public class CCRQConvert
    {
    }
}
