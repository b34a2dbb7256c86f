/*
 * Stores a glycan database file path and converts it to a short display label or to a bracketed,
 * tagged string that the static parser turns back into the path.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace LantaRa.ModificationUi
{
    public class GlycanDB
    {
        public string FilePath { get; set; }
        
        public bool DisplayFullPath { get; set; }

        public GlycanDB()
        {
            // Defaults to showing only the file name.
            DisplayFullPath = false;
        }

        public override string ToString()
        {
            return ToComboBoxDisplayString();
        }

        public string ToComboBoxDisplayString()
        {
            // Example: "dbs/N.txt" gives "N" unless DisplayFullPath is true; a null or empty path
            // gives "".
            return !string.IsNullOrEmpty(FilePath) ? (DisplayFullPath ? FilePath : Path.GetFileNameWithoutExtension(FilePath)) : "";
        }

        public string ToByonicString()
        {
            // No escaping is applied, so a path containing a closing bracket would not round-trip.
            return "[" + Common.Globals.GlycanDbTag + FilePath + "]";
        }

        public static string ParseFilePathFromByonicString(string str)
        {
            int i = str.IndexOf(Common.Globals.GlycanDbTag, StringComparison.Ordinal);
            // Returns null when the tag is absent; otherwise removes only the first tag occurrence
            // before stripping the brackets.
            return i < 0 ? null : Common.Utils.RemoveSurroundingBrackets(str.Remove(i, Common.Globals.GlycanDbTag.Length));
        }
    }
}
