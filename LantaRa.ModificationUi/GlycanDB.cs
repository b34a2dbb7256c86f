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
            DisplayFullPath = false;
        }

        public override string ToString()
        {
            return ToComboBoxDisplayString();
        }

        public string ToComboBoxDisplayString()
        {
            return !string.IsNullOrEmpty(FilePath) ? (DisplayFullPath ? FilePath : Path.GetFileNameWithoutExtension(FilePath)) : "";
        }

        public string ToByonicString()
        {
            // No escaping is applied, so a path containing a closing bracket would not round-trip.
            return "[file:///" + FilePath + "]";
        }

        public static string ParseFilePathFromByonicString(string str)
        {
            int i = str.IndexOf("file:///", StringComparison.Ordinal);
            return i < 0 ? null : Common.Utils.RemoveSurroundingBrackets(str.Remove(i, "file:///".Length));
        }
    }
}
