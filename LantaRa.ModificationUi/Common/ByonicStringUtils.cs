/*
 * Builds and splits the delimited strings described in the header comment above.
 * CreateByonicString joins four parts with " @ " and " | ", and ParseByonicString splits on either
 * '@' or '|' to get those parts back, trimming each one. ParseByonicModificationString splits a
 * "name / mass" entry at its last slash. SeparateUITextVsFineControlSyntaxText divides multiline
 * text at a separator line, using Utils to split lines and to clean up trailing blank lines.
 */
using System;

/*
 * Syntax of Byonic strings:
 * 
 * Structure of the strings that Byonic expects:
 * 
 *   "Fixed modifications @ modification target | advanced settings | extra settings (optional thing)"
 *   "Variable modifications @ options | advanced settings"
 *   
 * The "@" character should have spaces around it, like this. The other characters are fine without spaces around them.
 */

namespace LantaRa.ModificationUi.Common
{
    public static class ByonicStringUtils
    {
        public static string CreateByonicString(string mods, string targets, string fineControl, string extra)
        {
            string str = "";

            str += mods;

            str += " @ ";

            str += targets;

            str += " | ";

            str += fineControl;

            // The extra part is appended only when it has non-whitespace content, so a blank extra
            // gives the shorter form "mods @ targets | fineControl".
            if(!String.IsNullOrWhiteSpace(extra))
            {
                str += " | ";
                str += extra;
            }

            return str;
        }

        public static void ParseByonicString(string str, out string mods, out string targets, out string fineControl, out string extra)
        {
            mods = "";
            targets = "";
            fineControl = "";
            extra = "";

            // Both delimiters are treated alike, so "A @ B | C | D | E" gives five pieces; pieces
            // past the fourth are folded back into extra as "D | E".
            var splitItems = str.Split(new char[] { '@', '|' });

            if(splitItems.Length >= 1)
            {
                mods = splitItems[0].Trim();
            }

            if(splitItems.Length >= 2)
            {
                targets = splitItems[1].Trim();
            }

            if(splitItems.Length >= 3)
            {
                fineControl = splitItems[2].Trim();
            }

            if(splitItems.Length >= 4)
            {
                extra = splitItems[3].Trim();

                for(int i = 4; i < splitItems.Length; i++)
                {
                    extra += " | ";
                    extra += splitItems[i].Trim();
                }
            }
        }

        // Examples:
        //     cysStructure / 57.02146
        //        name = cysStructure
        //        deltaMass = 57.02146
        public static void ParseByonicModificationString(string str, out string name, out string deltaMass)
        {
            // LastIndexOf keeps earlier slashes in the name: "a/b / 57.02" gives name "a/b" and
            // mass "57.02". Text with no slash becomes the mass, with an empty name.
            int index = str.LastIndexOf('/');

            if(index >= 0)
            {
                name = str.Substring(0, index).Trim();
                deltaMass = str.Substring(index + 1).Trim();
            }
            else
            {
                name = "";
                deltaMass = str.Trim();
            }
        }

        public static void SeparateUITextVsFineControlSyntaxText(string text, out string uiText, out string fineControlSyntaxText)
        {
            var lines = Utils.SplitIntoLines(text);

            bool foundString = false;
            int index = -1;

            for(int i = 0; i < lines.Length; i++)
            {
                // The comparison is exact, so a separator line with extra spaces is not
                // recognised.
                if(lines[i] == Globals.CustomModTextSeparator)
                {
                    index = i;
                    foundString = true;
                    break;
                }
            }

            // With no separator, every line goes to uiText and the second loop runs zero times.
            if(!foundString)
            {
                index = lines.Length;
            }

            uiText = "";
            fineControlSyntaxText = "";

            for(int i = 0; i < index; i++)
            {
                uiText += (lines[i] + System.Environment.NewLine);
            }

            // Starting at index + 1 skips the separator line itself.
            for(int i = index + 1; i < lines.Length; i++)
            {
                fineControlSyntaxText += (lines[i] + System.Environment.NewLine);
            }

            // Each result is either empty or ends with exactly one newline.
            uiText = Utils.RemoveTrailingBlankLines(uiText);
            fineControlSyntaxText = Utils.RemoveTrailingBlankLines(fineControlSyntaxText);
        }
    }
}
