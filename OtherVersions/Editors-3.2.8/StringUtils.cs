/*
 * Stateless string helpers for signed number formatting, lenient number parsing, list joining,
 * truncation, simple tag lookup and replacement, letter filtering, message rewriting and line
 * splitting. Each method works only on its arguments, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace LantaRa.Nodes
{
    public static class StringUtils
    {
        public static string SurroundWithDoubleQuotes(string str)
        {
            return "\"" + str + "\"";
        }

        /// <summary>
        /// Only positive values get an explicit '+'. Negatives carry their own '-', and zero and
        /// NaN get no sign: 1.5 gives "+1.5", 0 gives "0", -2 gives "-2". The invariant culture
        /// keeps '.' as the decimal mark.
        /// </summary>
        public static string GetSignedDoubleString(double d)
        {
            string result = "";

            if (d > 0)
                result += "+";
            result += d.ToString(CultureInfo.InvariantCulture);

            return result;
        }

        public static List<double> ParseListOfDoubles(string str, char separator)
        {
            List<double> result = new List<double>();

            string[] splittedStrings = str.Split(separator);

            foreach (string count in splittedStrings)
            {
                double d;
                // A piece that fails to parse leaves d at 0 and is still added, so "1;x;3" split
                // on ';' yields 1, 0, 3 and the count matches the pieces; parsing uses the current
                // culture.
                Double.TryParse(count, out d);
                result.Add(d);
            }

            return result;
        }

        public static string ConvertListToString<T>(IList<T> list, char separator = ',')
        {
            if (list == null || list.Count == 0)
                return "";

            StringBuilder result = new StringBuilder();
            // The first element is written alone so no separator leads; a null element throws on
            // ToString.
            result.Append(list[0].ToString());

            for (int n = 1; n < list.Count; n++)
                result.Append(separator + list[n].ToString());

            return result.ToString();
        }

        public static string ShortenString(string str, int maxLength)
        {
            if (str.Length <= maxLength)
                return str;

            // maxLength includes the three dots, so "abcdefgh" with 6 gives "abc..."; maxLength
            // must be at least 3 whenever str is longer.
            return str.Substring(0, maxLength-3) + "...";
        }

        public static bool IntersectingSets(IList<string> list1, IList<string> list2)
        {
            bool result = false;
            if (list1 != null && list2 != null)
            {
                foreach (string ptm1 in list1)
                    foreach (string ptm2 in list2)
                    {
                        // The break leaves only the inner loop, but result stays true once set, so
                        // the answer is whether any string appears in both lists; either list null
                        // gives false.
                        if (ptm1 == ptm2)
                        {
                            result = true;
                            break;
                        }
                    }
            }
            return result;
        }

        public static string SetTagContents(string xml, string tag, string str)
        {
            if (string.IsNullOrEmpty(xml))
                return xml;
            string openingTag = "<"+tag+">";
            string closingTag = "</"+tag+">";
            // Both searches take the first occurrence and only the exact form "<tag>" matches, so
            // a tag with attributes is not found. If the first closing tag precedes the first
            // opening one, xml returns unchanged. "<a>x</a>" with tag "a" and "y" gives
            // "<a>y</a>".
            int start = xml.IndexOf(openingTag, StringComparison.Ordinal);
            int end = xml.IndexOf(closingTag, StringComparison.Ordinal);
            if (!string.IsNullOrEmpty(xml) && start >= 0 && end >= 0 && end > start)
            {
                return xml.Substring(0, start + openingTag.Length)
                       + str + xml.Substring(end);
            }
            return xml;
        }

        public static string FindTagContents(string xml, string tag)
        {
            if (string.IsNullOrEmpty(xml))
                return "";
            string openingTag = "<" + tag + ">";
            string closingTag = "</" + tag + ">";
            int start = xml.IndexOf(openingTag, StringComparison.Ordinal);
            int end = xml.IndexOf(closingTag, StringComparison.Ordinal);
            if (!string.IsNullOrEmpty(xml) && start >= 0 && end >= 0 && end > start)
            {
                return xml.Substring(start + openingTag.Length,
                                     end - (start + openingTag.Length));
            }
            return "";
        }

        public static string StripTagFromBeginningAndEnd(string str, string tag)
        {
            string openingTag = "<" + tag + ">";
            string closingTag = "</" + tag + ">";

            str = str.Trim();

            // Matching is case-insensitive after trimming, so "  <B>x</b> " with tag "b" gives
            // "x"; a missing wrapper gives null, not the input.
            if (!str.ToLower().StartsWith(openingTag.ToLower())
                || !str.ToLower().EndsWith(closingTag.ToLower()))
                return null;

            return str.Substring(openingTag.Length, str.Length - openingTag.Length - closingTag.Length);
        }

        public static string LettersOnly(string str)
        {
            StringBuilder result = new StringBuilder();
            foreach (char c in str)
            {
                if (Char.IsLetter(c))
                    result.Append(c);
            }
            return result.ToString();
        }

        public static string AddSupplementaryInstructionsIfNoValidLicense(string message, string programName)
        {
            // The greedy .* reaches the last "license" on the line and .? consumes one following
            // character, so "No valid license." gets its own period replaced and not doubled.
            // Matching is case-sensitive; no match leaves the message unchanged.
            Regex r = new Regex(@"(No valid.*license).?");
            return r.Replace(message, "$1. To get a license, launch standalone " + programName
                            + " from the Windows Start menu, go to the Help menu, select Register, and follow the instructions.");

        }

        public static string[] SplitIntoLines(string text)
        {
            // Trailing line breaks are removed first so no empty last line appears; "\r\n" is
            // tried before single characters, so "a\r\nb" gives two lines; empty text gives one
            // empty string.
            return Regex.Split(text.TrimEnd(new[] { '\r', '\n' }), @"\r\n|\n\r|\r|\n");
        }
    }
}
