/*
 * Describes a modification by name, a mass change and a status that multiplies the mass and
 * prefixes the name. The display string is built from the status-adjusted values. The nested
 * comparer sorts by that display string, ignoring case.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace LantaRa.ModificationUi
{
    public class Modification
    {
        public class Comparer : IComparer<Modification>
        {
            public int Compare(Modification x, Modification y)
            {
                // Lowercases both display strings, then compares them ordinally, so the order does
                // not follow culture rules.
                return string.Compare(x.ToString().ToLower(), y.ToString().ToLower(), System.StringComparison.Ordinal);
            }
        }

        public enum StatusEnum
        {
            Normal,
            Inverted,
            Di,
            Tri,
        }

        public string Name { get; set; }
        /// <summary>
        /// The raw mass can be read only inside this class; callers get the status-adjusted value
        /// instead.
        /// </summary>
        public double MonoisotopicDeltaMass { private get; set; }
        public StatusEnum Status { get; set; }
        
        public Modification()
        {
            MonoisotopicDeltaMass = 0;
            Status = StatusEnum.Normal;
        }

        public override string ToString()
        {
            return ToComboBoxDisplayString();
        }

        public string ToComboBoxDisplayString()
        {
            // An exact zero shows the name alone. Otherwise Name "Phospho", mass 79.966, Status Di
            // gives "(Di)Phospho / +159.932". Inverted gives "(De)Phospho / -79.966", and an empty
            // name gives only "+79.966".
            if (MonoisotopicDeltaMass == 0)
            {
                return GetStatusAdjustedName();
            }
            return (!string.IsNullOrEmpty(GetStatusAdjustedName()) ? GetStatusAdjustedName() + " / " : "") +
                   (GetStatusAdjustedMonoisotopicDeltaMass() > 0 ? "+" : "") +
                   GetStatusAdjustedMonoisotopicDeltaMass().ToString(CultureInfo.InvariantCulture);
        }

        public string GetStatusAdjustedName()
        {
            return GetPrefix(Status) + Name;
        }

        public double GetStatusAdjustedMonoisotopicDeltaMass()
        {
            return GetMassMultiplier(Status) * MonoisotopicDeltaMass;
        }

        public static string GetPrefix(StatusEnum status)
        {
            switch (status)
            {
                case StatusEnum.Inverted: return "(De)";
                case StatusEnum.Di: return "(Di)";
                case StatusEnum.Tri: return "(Tri)";
                default: return "";
            }
        }

        public static int GetMassMultiplier(StatusEnum status)
        {
            switch (status)
            {
                case StatusEnum.Inverted: return -1;
                case StatusEnum.Di: return 2;
                case StatusEnum.Tri: return 3;
                default: return 1;
            }
        }

        /// <summary>
        /// Status is ignored and names are compared case-insensitively. Masses count as equal
        /// within 1e-7, so 15.9949 and 15.99490005 match.
        /// </summary>
        public static bool AreApproximatelyEquivalentIgnoringStatus(Modification x, Modification y)
        {
            const double tolerance = 0.0000001;
            return x.Name.ToLower() == y.Name.ToLower() && Math.Abs(x.MonoisotopicDeltaMass - y.MonoisotopicDeltaMass) < tolerance;
        }
    }
}
