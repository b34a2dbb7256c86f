/*
 * Builds a regex that matches a monosaccharide name or any of its alternates, followed by a count.
 * Label "HexNAc" with alternate "GlcNAc" gives (HexNAc|GlcNAc)(\d+|\(\d+\)), which matches
 * "HexNAc2" and "GlcNAc(2)".
 */
using System.Windows.Forms;

namespace LantaRa.ModificationUi
{
    class Monosaccharide
    {
        public Label Label { get; set; }
        public TextBox TextBox { get; set; }
        public double MonoisotopicDeltaMass { get; set; }

        public string[] EquivalentNames { get; set; }

        public string GetRegexString()
        {
            var regexString = Label.Text;
            if (EquivalentNames != null)
            {
                foreach (var eqName in EquivalentNames)
                {
                    regexString += "|" + eqName;
                }
            }
            return "(" + regexString + ")" + "(\\d+|\\(\\d+\\))";
        }
    }
}
