/*
 * Keeps key-value settings and '#' comment lines in memory and reads or writes them as
 * Java-properties-style text. Get and Set work before any read, treating the store as empty or
 * creating it. Values are escaped on write and unescaped on read, so newlines, colons and
 * backslashes survive a round trip, but carriage returns are dropped. Keys are never escaped.
 * Writing puts all comments first and then the pairs, so the original placement of comments
 * between pairs is not kept.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LantaRa.Nodes
{
    public class ParameterSet
    {
        /// <summary>
        /// Stays null until a read or Set, so every accessor checks it first.
        /// </summary>
        private Dictionary<string, string> _parametersDictionary;
        /// <summary>
        /// Filled only by reading. Lines keep their leading '#' verbatim.
        /// </summary>
        private List<string> _comments;

        /// <summary>
        /// Replaces any earlier content. Lines starting with # are kept as comments. Other lines
        /// are kept only if they hold an '=', which splits them at the first one, so blank lines
        /// are dropped. A repeated key keeps its last value, as in Java properties files.
        /// </summary>
        public void ReadFromJavaStylePropertiesFile(string filename)
        {
            _parametersDictionary = new Dictionary<string, string>();
            _comments = new List<string>();

            using (var tr = new StreamReader(filename))
            {
                string singleLine;
                while ((singleLine = tr.ReadLine()) != null)
                {
                    if (singleLine.StartsWith("#"))
                        _comments.Add(singleLine);
                    else
                    {
                        // Limiting the split to two parts keeps later '=' signs in the value:
                        // "a=b=c" gives key "a" and value "b=c". Nothing is trimmed, so "a = b"
                        // gives key "a " and value " b".
                        var strArray = singleLine.Split(new[] { '=' }, 2);
                        if (strArray.Length == 2)
                            _parametersDictionary[strArray[0]] = UnescapeSpecialChars(strArray[1]);
                    }
                }
            }
        }

        /// <summary>
        /// Creates the file or overwrites it.
        /// </summary>
        public void WriteToJavaStylePropertiesFile(string filename)
        {
            using (var tw = new StreamWriter(filename))
            {
                if (_comments != null)
                    foreach (var singleLine in _comments)
                    {
                        tw.WriteLine(singleLine);
                    }

                if (_parametersDictionary != null)
                    foreach (var keyValuePair in _parametersDictionary)
                    {
                        tw.WriteLine(keyValuePair.Key + "=" + EscapeSpecialChars(keyValuePair.Value));
                    }
            }
        }

        /// <summary>
        /// Colons and backslashes gain a preceding backslash, and a newline becomes the two
        /// characters \n. For example, "C:\x" is written as "C\:\\x". A null value is written as an
        /// empty value.
        /// </summary>
        static string EscapeSpecialChars(string str)
        {
            if (str == null)
                return "";

            var sb = new StringBuilder();

            foreach (char ch in str)
            {
                if (ch == ':' || ch == '\\')
                {
                    sb.Append('\\');
                    sb.Append(ch);
                }
                else if (ch == '\n')
                {
                    sb.Append("\\n");
                }
                else if (ch == '\r')
                {
                    // ignore
                }
                else
                {
                    sb.Append(ch);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reverses EscapeSpecialChars, so "C\:\\x" reads back as "C:\x".
        /// </summary>
        private static string UnescapeSpecialChars(string str)
        {
            var sb = new StringBuilder();

            for (int i = 0; i < str.Length; i++)
            {
                // A backslash takes the next character literally, except that \n becomes a
                // newline. A trailing backslash is kept as it is.
                if (str[i] == '\\' && i + 1 < str.Length)
                {
                    i++;
                    if (str[i] == 'n')
                        sb.Append('\n');
                    else
                        sb.Append(str[i]);
                }
                else
                {
                    sb.Append(str[i]);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Missing keys and an unread set both return "", so an absent key looks like an empty
        /// value.
        /// </summary>
        public string Get(string key)
        {
            if (_parametersDictionary == null)
                return "";

            if (_parametersDictionary.ContainsKey(key))
                return _parametersDictionary[key];

            return "";
        }

        /// <summary>
        /// A null value is stored as "". An existing key is overwritten.
        /// </summary>
        public void Set(string key, string value)
        {
            if (value == null)
                value = "";

            if (_parametersDictionary == null)
                _parametersDictionary = new Dictionary<string, string>();

            if (_parametersDictionary.ContainsKey(key))
                _parametersDictionary[key] = value;
            else
                _parametersDictionary.Add(key, value);
        }
    }
}
