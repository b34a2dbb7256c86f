/*
 * Packs a text and a serialized modification config into one string by appending the config
 * between fixed bracket markers, and splits such strings apart again. SeparateTextAndModifications
 * splits first and then deserializes the config into a modification list;
 * ConcatenateTextAndModifications serializes the list and then appends it.
 */
using System.Collections.Generic;
using Unimod;

namespace LantaRa.ModificationUi
{
    public class IOUtils
    {
        private const string ConfigBeginMarker = "[[[[[";
        private const string ConfigEndMarker = "]]]]]";
        public static void SeparateTextAndModifications(string str, out string text, out List<mod_t> modifications)
        {
            string config;
            SeparateTextAndConfig(str, out text, out config);
            if (!string.IsNullOrEmpty(config))
            {
                unimod_t unimodConfig;
                // A config that is present but fails to deserialize throws instead of returning
                // null.
                if (!unimod_t.Deserialize(config, out unimodConfig))
                    throw new System.ArgumentException("The modification config could not be read: " + config);
                modifications = unimodConfig.modifications;
            }
            else
            {
                // When there is no config, the result is null rather than an empty list.
                modifications = null;
            }
        }

        public static void SeparateTextAndConfig(string str, out string text, out string config)
        {
            str = str.Trim();
            var index = str.IndexOf(ConfigBeginMarker, System.StringComparison.Ordinal);
            // Uses the first begin marker in the trimmed string, and only if the string also ends
            // with the end marker.
            if (index >= 0 && str.EndsWith(ConfigEndMarker))
            {
                text = str.Substring(0, index);
                // Example: "ab[[[[[xy]]]]]" has length 14 and index 2, so the length is
                // 14-5-5-2=2, which gives "xy".
                config = str.Substring(index + ConfigBeginMarker.Length,
                    str.Length - ConfigBeginMarker.Length - ConfigEndMarker.Length - index);
            }
            else
            {
                text = str;
                config = "";
            }
        }

        public static string ConcatenateTextAndModifications(string text, List<mod_t> modifications)
        {
            return ConcatenateTextAndConfig(text, new unimod_t { modifications = modifications }.Serialize());
        }

        public static string ConcatenateTextAndConfig(string text, string config)
        {
            return text + ConfigBeginMarker + config + ConfigEndMarker;
        }
    }
}
