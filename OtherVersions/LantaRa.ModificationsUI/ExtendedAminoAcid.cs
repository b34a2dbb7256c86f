/*
 * Holds a residue string and an N-glycan flag. When the flag is set, it overrides the residue: the
 * display form is "N-Glycan" and the Byonic form is "NGlycan". Otherwise both forms show the
 * residue when it is a single letter and are empty in every other case.
 */
using System.Globalization;
using System.Windows.Forms;

namespace LantaRa.ModificationsUI
{
    public class ExtendedAminoAcid
    {
        private readonly string _aminoAcid;
        private readonly bool _nGlycan;

        public ExtendedAminoAcid(string aminoAcid, bool nGlycan = false)
        {
            _aminoAcid = aminoAcid;
            _nGlycan = nGlycan;
        }

        /// <summary>
        /// Converts the character with the invariant culture, then passes it to the string
        /// constructor.
        /// </summary>
        public ExtendedAminoAcid(char aminoAcid, bool nGlycan = false) : this(aminoAcid.ToString(CultureInfo.InvariantCulture), nGlycan)
        {
        }

        public string ToComboBoxDisplayString()
        {
            if (_nGlycan)
            {
                return "N-Glycan";
            }
            // "C" gives "C", while "Cys" or "1" give "". A null residue throws here unless the
            // N-glycan flag is set.
            if (_aminoAcid.Length == 1 && char.IsLetter(_aminoAcid[0]))
            {
                return _aminoAcid;
            }
            return "";
        }

        public string ToByonicString()
        {
            if (_nGlycan)
            {
                return "NGlycan";
            }
            if (_aminoAcid.Length == 1 && char.IsLetter(_aminoAcid[0]))
            {
                return _aminoAcid;
            }
            return "";
        }

        public static bool AreEquivalent(ExtendedAminoAcid x, ExtendedAminoAcid y)
        {
            // Compares display strings, so "Cys" and "1" count as equivalent because both render
            // as "".
            return x.ToComboBoxDisplayString() == y.ToComboBoxDisplayString();
        }
    }
}
