/*
 * Joins plain text and a serialized unimod modification list into one string, and splits such a
 * string back apart. The config sits at the end between five opening and five closing square
 * brackets. SeparateTextAndModifications splits the string, then deserializes the config part.
 * ConcatenateTextAndModifications serializes the list and appends it to the text.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using Unimod;

namespace LantaRa.ModificationsUI
{
    public class IOUtils
    {
        private const string ConfigBeginMarker = "[[[[[";
        private const string ConfigEndMarker = "]]]]]";
        
        /// <summary>
        /// A missing or empty config gives null modifications; a config that will not deserialize
        /// throws ArgumentException carrying that config text.
        /// </summary>
        public static void SeparateTextAndModifications(string str, out string text, out List<mod_t> modifications)
        {
            string config;
            SeparateTextAndConfig(str, out text, out config);
            if (!string.IsNullOrEmpty(config))
            {
                unimod_t unimod;
                if (!unimod_t.Deserialize(config, out unimod))
                    throw new System.ArgumentException("The modification config could not be read: " + config);
                modifications = unimod.modifications;
            }
            else
            {
                modifications = null;
            }
        }
        
        public static void SeparateTextAndConfig(string str, out string text, out string config)
        {
            // Trimming happens before the split, so the returned text loses outer whitespace even
            // when there is no config.
            str = str.Trim();
            var index = str.IndexOf(ConfigBeginMarker, System.StringComparison.Ordinal);
            // Splits at the first opening marker, and only if the trimmed string ends with the
            // closing marker; otherwise the whole string is text.
            if (index >= 0 && str.EndsWith(ConfigEndMarker))
            {
                text = str.Substring(0, index);
                // For "abc[[[[[X]]]]]" (length 14, index 3), the config starts at 8 and has length
                // 14 - 5 - 5 - 3 = 1, giving "X".
                config = str.Substring(index + ConfigBeginMarker.Length,  str.Length - ConfigBeginMarker.Length - ConfigEndMarker.Length - index);
            }
            else
            {
                text = str;
                config = "";
            }
        }
        
        public static string ConcatenateTextAndModifications(string text, List<mod_t> modifications)
        {
            var unimod = new unimod_t {modifications = modifications};
            return ConcatenateTextAndConfig(text, unimod.Serialize()); // ignore success/failure
        }
       
        public static string ConcatenateTextAndConfig(string text, string config)
        {
            // Neither part is escaped, so text that itself contains the opening marker splits
            // there when read back.
            return text + ConfigBeginMarker + config + ConfigEndMarker;
        }
    }
}
