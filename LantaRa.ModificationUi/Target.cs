/*
 * Pairs a position type with a residue to form a modification target. It renders the target as a
 * combo-box label or as Byonic text by joining the two parts' strings with a shared helper. The
 * nested comparer sorts by position type and then by residue label. AreEquivalent treats targets
 * as equal when they have the same position type and equivalent residues.
 */
using System.Collections.Generic;
using LantaRa.ModificationUi.Common;
using Unimod;

namespace LantaRa.ModificationUi
{
    public class Target
    {
        public class Comparer : IComparer<Target>
        {
            public int Compare(Target x, Target y)
            {
                // Position type decides first; the residue label only breaks ties.
                var positionTypeComparison = new PositionTypeUtils.Comparer().Compare(x._positionType, y._positionType);
                if (positionTypeComparison != 0)
                {
                    return positionTypeComparison;
                }
                // Ordinal comparison, so case matters and upper-case letters sort before
                // lower-case ones.
                return string.Compare(x._extendedAminoAcid.ToComboBoxDisplayString(), y._extendedAminoAcid.ToComboBoxDisplayString(), System.StringComparison.Ordinal);
            }
        }

        private readonly position_t _positionType;
        private readonly ExtendedAminoAcid _extendedAminoAcid;

        public Target(position_t positionType, ExtendedAminoAcid extendedAminoAcid)
        {
            _positionType = positionType;
            _extendedAminoAcid = extendedAminoAcid;
        }

        public override string ToString()
        {
            return ToComboBoxDisplayString();
        }

        public string ToComboBoxDisplayString()
        {
            return Utils.ConcatenateStringsAddingSpaceIfNeeded(PositionTypeUtils.GetComboBoxDisplayString(_positionType), _extendedAminoAcid.ToComboBoxDisplayString());
        }
        
        public string ToByonicString()
        {
            return Utils.ConcatenateStringsAddingSpaceIfNeeded(PositionTypeUtils.GetPreferredByonicString(_positionType), _extendedAminoAcid.ToByonicString());
        }

        public static bool AreEquivalent(Target x, Target y)
        {
            // Position types must be equal; the residues are compared through
            // ExtendedAminoAcid.AreEquivalent.
            return x._positionType == y._positionType && ExtendedAminoAcid.AreEquivalent(x._extendedAminoAcid, y._extendedAminoAcid);
        }
    }
}
