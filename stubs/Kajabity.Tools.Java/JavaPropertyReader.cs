// Stand-in for Kajabity.Tools.Java's JavaPropertyReader (the package isn't served here): reads a
// Java properties file into a Hashtable. Blank lines and lines starting with '#' or '!' are
// skipped; a key ends at an unescaped '=', ':' or white space; a line ending in an odd number of
// backslashes continues on the next one; \t \n \r \f \uXXXX and \<char> are unescaped.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;

namespace Kajabity.Tools.Java
{
    public class JavaPropertyReader
    {
        private readonly Hashtable _hashtable;

        public JavaPropertyReader(Hashtable hashtable)
        {
            _hashtable = hashtable;
        }

        public void Parse(Stream stream)
        {
            var reader = new StreamReader(stream, Encoding.GetEncoding("iso-8859-1"));
            StringBuilder logicalLine = null;
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                line = line.TrimStart(' ', '\t', '\f');
                if (logicalLine == null)
                {
                    if (line.Length == 0 || line[0] == '#' || line[0] == '!')
                        continue;
                    logicalLine = new StringBuilder();
                }

                if (EndsWithContinuation(line))
                {
                    logicalLine.Append(line, 0, line.Length - 1);
                    continue;
                }

                logicalLine.Append(line);
                AddPair(logicalLine.ToString());
                logicalLine = null;
            }

            if (logicalLine != null)
                AddPair(logicalLine.ToString());
        }

        private static bool EndsWithContinuation(string line)
        {
            var backslashes = 0;
            for (var i = line.Length - 1; i >= 0 && line[i] == '\\'; i--)
                backslashes++;
            return backslashes % 2 == 1;
        }

        private void AddPair(string line)
        {
            var keyEnd = 0;
            while (keyEnd < line.Length && "=: \t\f".IndexOf(line[keyEnd]) < 0)
                keyEnd += line[keyEnd] == '\\' ? 2 : 1;
            keyEnd = Math.Min(keyEnd, line.Length);

            var valueStart = keyEnd;
            while (valueStart < line.Length && " \t\f".IndexOf(line[valueStart]) >= 0)
                valueStart++;
            if (valueStart < line.Length && (line[valueStart] == '=' || line[valueStart] == ':'))
                valueStart++;
            while (valueStart < line.Length && " \t\f".IndexOf(line[valueStart]) >= 0)
                valueStart++;

            _hashtable[Unescape(line.Substring(0, keyEnd))] = Unescape(line.Substring(valueStart));
        }

        private static string Unescape(string text)
        {
            var builder = new StringBuilder();
            for (var i = 0; i < text.Length; i++)
            {
                if (text[i] != '\\' || i + 1 == text.Length)
                {
                    builder.Append(text[i]);
                    continue;
                }

                var escaped = text[++i];
                switch (escaped)
                {
                    case 't': builder.Append('\t'); break;
                    case 'n': builder.Append('\n'); break;
                    case 'r': builder.Append('\r'); break;
                    case 'f': builder.Append('\f'); break;
                    case 'u':
                        builder.Append((char)int.Parse(text.Substring(i + 1, 4), NumberStyles.HexNumber));
                        i += 4;
                        break;
                    default: builder.Append(escaped); break;
                }
            }
            return builder.ToString();
        }
    }
}
