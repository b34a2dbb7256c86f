/*
 * Static string helpers for quoting, signed number formatting, parsing and joining lists,
 * shortening with an ellipsis, simple tag lookup in XML-like text, license-message rewording and
 * line splitting. The tag helpers do plain text search for the first "<tag>" and the first
 * "</tag>". They do no XML parsing, so attributes, nesting and repeated tags are not handled.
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
        #region Readablity extension methods
        /// <summary>
        /// Embedded quotes are not escaped, so a"b becomes "a"b". SystemUtils builds command lines
        /// with this.
        /// </summary>
        public static string SurroundWithDoubleQuotes(string str)
        {
            return "\"" + str + "\"";
        }
        #endregion

        #region Parsing / Conversion / Formatting / Shortening Methods
        /// <summary>
        /// Guaranteed to contain a + sign for positive numbers unlike ToString.
        /// </summary>
        public static string GetSignedDoubleString(double d)
        {
            const char plus = '+';

            var str = "";
            // Only strictly positive values get the plus, so 1.5 gives "+1.5" while 0 gives "0".
            // NaN fails the comparison and gets no sign.
            if (d > 0)
                str += plus;

            str += d.ToString(CultureInfo.InvariantCulture);

            return str;
        }

        /// <summary>
        /// A failed TryParse leaves 0 in d, so with ',' the text "1.5,x,2" gives [1.5, 0, 2] and ""
        /// gives [0]. Parsing uses the current culture.
        /// </summary>
        public static List<double> ParseListOfDoubles(string str, char separator)
        {
            var list = new List<double>();
            foreach (var s in str.Split(separator))
            {
                double d;
                double.TryParse(s, out d);
                list.Add(d);
            }

            return list;
        }


        /// <summary>
        /// Joins element ToString results, so [1, 2, 3] gives "1,2,3". Null or empty lists give "".
        /// </summary>
        public static string ConvertListToString<T>(IList<T> list, char separator = ',')
        {
            if (list == null || list.Count == 0)
                return "";

            var builder = new StringBuilder();
            builder.Append(list[0].ToString());
            for (int i = 1; i < list.Count; i++)
            {
                builder.Append(separator + list[i].ToString());
            }

            return builder.ToString();
        }

        /// <summary>
        /// A shortened result is exactly maxLength long: "abcdefghij" with 8 gives "abcde...". When
        /// shortening happens, maxLength must be at least 3, or Substring throws.
        /// </summary>
        public static string ShortenString(string str, int maxLength)
        {
            if (str.Length > maxLength)
                return str.Substring(0, maxLength - 3) + "...";

            return str;
        }

        /// <summary>
        /// True when any string appears in both lists under ordinal equality. Either list being
        /// null gives false.
        /// </summary>
        public static bool IntersectingSets(IList<string> list1, IList<string> list2)
        {
            var retVal = false;

            if (list1 != null && list2 != null)
            {
                foreach (var s1 in list1)
                {
                    foreach (var s2 in list2)
                    {
                        if (s1 == s2)
                        {
                            retVal = true;
                            break;
                        }
                    }
                }
            }

            return retVal;
        }
        
        /// <summary>
        /// Replaces the text between the first opening tag and the first closing tag:
        /// "&lt;a&gt;x&lt;/a&gt;" with "y" gives "&lt;a&gt;y&lt;/a&gt;". A missing tag, or a
        /// closing tag before the opening one, returns the input unchanged.
        /// </summary>
        public static string SetTagContents(string xml, string tag, string str)
        {
            var tagBegin = "<" + tag + ">";
            var tagEnd = "</" + tag + ">";

            var tagBeginIndex = xml.IndexOf(tagBegin, StringComparison.Ordinal);
            var tagEndIndex = xml.IndexOf(tagEnd, StringComparison.Ordinal);

            if (!string.IsNullOrEmpty(xml) && tagBeginIndex >= 0 && tagEndIndex >= 0 && tagEndIndex > tagBeginIndex)
            {
                return xml.Substring(0, tagBeginIndex + tagBegin.Length) + str + xml.Substring(tagEndIndex);
            }
            else
                return xml;
        }

        /// <summary>
        /// Returns "" when the pair is missing or out of order, so it cannot be told apart from an
        /// empty element.
        /// </summary>
        public static string FindTagContents(string xml, string tag)
        {
            var tagBegin = "<" + tag + ">";
            var tagEnd = "</" + tag + ">";

            var tagBeginIndex = xml.IndexOf(tagBegin, StringComparison.Ordinal);
            var tagEndIndex = xml.IndexOf(tagEnd, StringComparison.Ordinal);

            if (!string.IsNullOrEmpty(xml) && tagBeginIndex >= 0 && tagEndIndex >= 0 && tagEndIndex > tagBeginIndex)
            {
                return xml.Substring(tagBeginIndex + tagBegin.Length, tagEndIndex - (tagBeginIndex + tagBegin.Length));
            }
            else
                return "";
        }

        /// <summary>
        /// Matches the tags case-insensitively on the trimmed text, so "  &lt;B&gt;x&lt;/b&gt; "
        /// with tag "b" gives "x". Text not wrapped in both tags gives null, and the inner text is
        /// not trimmed.
        /// </summary>
        public static string StripTagFromBeginningAndEnd(string str, string tag)
        {
            var tagBegin = "<" + tag + ">";
            var tagEnd = "</" + tag + ">";

            str = str.Trim();

            if (str.ToLower().StartsWith(tagBegin.ToLower()) && str.ToLower().EndsWith(tagEnd.ToLower()))
            {
                return str.Substring(tagBegin.Length, str.Length - tagBegin.Length - tagEnd.Length);
            }

            return null;
        }

        /// <summary>
        /// char.IsLetter accepts letters from any script and drops digits and punctuation: "a1-b"
        /// gives "ab".
        /// </summary>
        public static string LettersOnly(string str)
        {
            var builder = new StringBuilder();

            foreach (var c in str)
            {
                if (char.IsLetter(c))
                    builder.Append(c);
            }

            return builder.ToString();
        }
        
        /// <summary>
        /// The greedy pattern runs from "No valid" to the last "license" on that line and swallows
        /// one optional following character. "No valid license!" therefore becomes "No valid
        /// license. To get a license, ..." with the instructions appended. Every match is
        /// rewritten.
        /// </summary>
        public static string AddSupplementaryInstructionsIfNoValidLicense(string message, string programName)
        {
            var regex = new Regex(@"(No valid.*license).?");
            message = regex.Replace(message, @"$1. To get a license, launch standalone " + programName + " from the Windows Start menu, go to the Help menu, select Register, and follow the instructions.");
            return message;
        }

        /// <summary>
        /// Trailing CR and LF are stripped first so no empty last element appears. Two-character
        /// breaks are tried before single ones, so each pair counts once: "a\r\nb\n" gives ["a",
        /// "b"]. Blank lines in the middle stay as "".
        /// </summary>
        public static string[] SplitIntoLines(string text)
        {
            return Regex.Split(text.TrimEnd('\r', '\n'), @"\r\n|\n\r|\n|\r");
        }
        #endregion
    }
}
