/*
 * Wraps an amino-acid code, or an N-glycan marker when the flag is set, and renders it as
 * combo-box text or a Byonic string. Both renderings share one rule: the glycan flag wins, a
 * single letter passes through, and anything else becomes an empty string.
 */
using System.Globalization;
using System.Xml.Serialization;

namespace LantaRa.ModificationUi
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

        public ExtendedAminoAcid(char aminoAcid, bool nGlycan = false) : this(aminoAcid.ToString(CultureInfo.InvariantCulture), nGlycan) { }

        public string ToComboBoxDisplayString()
        {
            if (_nGlycan)
            {
                return "N-Glycan";
            }
            else if (_aminoAcid.Length == 1 && char.IsLetter(_aminoAcid[0]))
            {
                return _aminoAcid;
            }
            else
            {
                return "";
            }
        }

        public string ToByonicString()
        {
            if (_nGlycan)
            {
                return "NGlycan";
            }
            else if (_aminoAcid.Length == 1 && char.IsLetter(_aminoAcid[0]))
            {
                return _aminoAcid;
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Equivalence compares rendered text, not fields, so any two glycan instances match
        /// whatever their letters, and any two non-letter values match because both render "".
        /// </summary>
        public static bool AreEquivalent(ExtendedAminoAcid x, ExtendedAminoAcid y)
        {
            return x.ToComboBoxDisplayString() == y.ToComboBoxDisplayString();
        }
    }
}
