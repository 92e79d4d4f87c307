/*
 * Converts between booleans and the text marks "X" for true and "." for false.
 */
namespace DALROTIX.Quick
{
    using System;

    public class CCRQConvertOrder : CCRQConvert
    {
        public static bool TextToBool(string inText)
        {
            return inText.ToUpper() == "X";
        }

        public static string BoolToText(bool inBool)
        {
            if (inBool)
            {
                return "X";
            }
            return ".";
        }
    }
}
