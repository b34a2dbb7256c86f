using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LantaRa.Nodes
{
    /// <summary>
    /// Class that helps read and write parameter configuration files in
    /// Java properties file format, using = as delimiter.
    /// 
    /// Note that comments must appear as lines above the first parameter
    /// line, and they must all start with # character.  Otherwise the comments
    /// will be lost when writing back to the file
    /// </summary>
    public class ParameterSet
    {
        /// <summary>
        /// Stays null until a read or a Set call. Get, Set and Write all handle that state.
        /// </summary>
        private Dictionary<string, string> _parametersDictionary;
        private List<string> _comments;

        /// <summary>
        /// Each call replaces all earlier parameters and comments, including values added through
        /// Set.
        /// </summary>
        public void ReadFromJavaStylePropertiesFile(string filename)
        {
            _parametersDictionary = new Dictionary<string, string>();
            _comments = new List<string>();

            // Read every line of the file
            using (StreamReader sr = new StreamReader(filename))
            {
                string nextLine;
                // Lines that are neither '#' comments nor a key=value pair are dropped
                // without error. Those lines are not written back.
                while ((nextLine = sr.ReadLine()) != null)
                {
                    // skip comment lines
                    if (nextLine.StartsWith("#"))
                    {
                        _comments.Add(nextLine);
                        continue;
                    }

                    // get parameter name and value
                    string[] splitStrings = nextLine.Split(new []{'='}, 2);
                    // Only the first '=' separates, so a value may contain '='. Keys keep their
                    // surrounding spaces.
                    if (splitStrings.Length == 2)
                    {
                        // remember to unescape special characters like \n and \:
                        // A repeated key keeps its last value, as in Java properties files.
                        _parametersDictionary[splitStrings[0]] = UnescapeSpecialChars(splitStrings[1]);
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Comments are always written before every parameter, so their original place among the
        /// parameters is lost.
        /// </summary>
        public void WriteToJavaStylePropertiesFile(string filename)
        {
            using (StreamWriter str = new StreamWriter(filename))
            {
                if (_comments != null)
                {
                    foreach (var comment in _comments)
                        str.WriteLine(comment);
                }

                if (_parametersDictionary != null)
                {
                    // Keys are written without escaping. Lines come out in the dictionary's own
                    // enumeration order.
                    foreach (var pair in _parametersDictionary)
                        str.WriteLine(pair.Key + "=" + EscapeSpecialChars(pair.Value));
                }
            }
        }

        /// <summary>
        /// Escapes the following characters in the given string: backslash, colon, newlines (\n),
        /// and drops carriage returns
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string EscapeSpecialChars(string str)
        {
            if (str == null)
                return "";

            StringBuilder result = new StringBuilder();

            // append backslash in front of any character that needs escaping
            foreach (char c in str)
            {
                // Dropping '\r' means a "\r\n" newline is read back as "\n" only.
                switch (c)
                {
                    case '\\':
                    case ':':
                        result.Append('\\');
                        result.Append(c);
                        break;
                    case '\n':
                        result.Append("\\n");
                        break;
                    case '\r':
                        break;
                    default:
                        result.Append(c);
                        break;
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Removes the escape character backslash in front of special characters such as
        /// colon, backslash, \n, etc...
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private static string UnescapeSpecialChars(string str)
        {
            StringBuilder result = new StringBuilder();

            for (int pos = 0; pos < str.Length; pos++)
            {
                if (str[pos] == '\\' && pos + 1 < str.Length)
                {
                    // The backslash is skipped and the next character is kept as written. A
                    // trailing backslash has no next character and is kept as it is.
                    pos++;
                    // covert strings "\n" to newline char; otherwise just drop the backslash
                    // and append the next character
                    if (str[pos] == 'n')
                        result.Append('\n');
                    else
                        result.Append(str[pos]);
                }
                else
                    result.Append(str[pos]);
            }

            return result.ToString();
        }

        public string Get(string key)
        {
            if (_parametersDictionary == null)
                return "";

            // A missing key and an empty value both give "", so callers cannot tell them apart.
            if (_parametersDictionary.ContainsKey(key))
                return _parametersDictionary[key];

            return "";
        }

        public void Set(string key, string value)
        {
            // Null is stored as "", which keeps the written file free of null values.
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
