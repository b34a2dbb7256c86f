/*
 * Static text helpers for the modification UI. They parse a glycan composition of seven
 * whitespace-separated integers, read numbers with the invariant culture, and strip one outer pair
 * of brackets or braces. They also check optional numeric fields and split text into lines. The
 * line helpers back ByonicStringUtils when it separates UI text from fine-control text.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace LantaRa.ModificationUi.Common
{
    public class Utils
    {
        public static List<int> ParseGlycanComposition(string text)
        {
            string p1 = @"(\d+)\s+(\d+)\s+";
            string p2 = @"(\d+)\s+(\d+)\s+";
            string p3 = @"(\d+)\s+(\d+)\s+";
            string p4 = @"(\d+)";

            // The pattern needs seven digit runs separated by whitespace. Match searches anywhere
            // in the text, so in "x 1 2 3 4 5 6 7 y" the surrounding text is ignored.
            string pattern = p1 + p2 + p3 + p4;

            var re = new Regex(pattern);

            var m = re.Match(text);

            if(m.Success)
            {
                var l = new List<int>();

                // Groups 1 to 7 are the seven numbers in the order they appear.
                for(int i = 1; i <= 7; i++)
                {
                    l.Add(int.Parse(m.Groups[i].Value));
                }

                return l;
            }
            else
            {
                // Fewer than seven numbers gives null, not an empty list.
                return null;
            }
        }

        public static double? ParseMass(string text)
        {
            double value;
            // The invariant culture makes '.' the decimal separator in any locale.
            // NumberStyles.Float accepts "1e3" but rejects thousands separators, so "57,02"
            // returns null.
            if(double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return value;
            }

            return null;
        }

        public static string RemoveSurroundingBrackets(string text)
        {
            string str = text.Trim();

            // Only one outer pair is removed, so "[[a]]" becomes "[a]". The length check stops a
            // lone "[" from counting as both ends.
            if(str.Length >= 2 && str.StartsWith("[") && str.EndsWith("]"))
            {
                return str.Substring(1, str.Length - 2).Trim();
            }
            else
            {
                return str.Trim();
            }
        }

        public static string RemoveSurroundingBraces(string text)
        {
            string str = text.Trim();

            if(str.Length >= 2 && str.StartsWith("{") && str.EndsWith("}"))
            {
                return str.Substring(1, str.Length - 2).Trim();
            }
            else
            {
                return str.Trim();
            }
        }

        public static bool IsIntValueOrBlank(string text)
        {
            if(String.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            int value;
            // Unlike the double checks, this uses the current culture and the default integer
            // style, which allows a sign and surrounding whitespace.
            bool result = int.TryParse(text, out value);
            return result;
        }

        public static bool IsDoubleValueOrBlank(string text)
        {
            if(String.IsNullOrWhiteSpace(text))
            {
                return true;
            }

            double value;
            bool result = double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            return result;
        }

        public static int GetIntValue(string text)
        {
            int value;

            if(int.TryParse(text, out value))
            {
                return value;
            }
            else
            {
                // Text that cannot be parsed returns 0, the same value that "0" gives.
                return 0;
            }
        }

        public static double GetDoubleValue(string text)
        {
            double value;

            if(double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return value;
            }
            else
            {
                return 0;
            }
        }

        public static string[] SplitIntoLines(string text)
        {
            // Trailing CR and LF are trimmed first, so the result has no empty final element.
            // "\n\r" also counts as a single break, and empty input gives one empty element.
            var lines = Regex.Split(text.TrimEnd(new char[] { '\r', '\n' }), @"\r\n|\n\r|\r|\n");
            return lines;
        }

        public static string ConcatenateStringsAddingSpaceIfNeeded(string s1, string s2)
        {
            // Only null or empty strings skip the space, so whitespace-only strings are still
            // joined with one.
            if(String.IsNullOrEmpty(s1))
            {
                return s2;
            }
            else if(String.IsNullOrEmpty(s2))
            {
                return s1;
            }
            else
            {
                return s1 + " " + s2;
            }
        }

        public static string RemoveTrailingBlankLines(string str)
        {
            // All trailing line breaks are removed and exactly one is added back; whitespace-only
            // input returns "".
            str = str.TrimEnd(new char[] { '\r', '\n' });

            if(String.IsNullOrWhiteSpace(str))
            {
                return "";
            }
            else
            {
                return str + System.Environment.NewLine;
            }
        }
    }
}
