using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Unimod;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// How a Unimod position type is shown in the target combo box and written in the Byonic
    /// syntax; Anywhere is shown and written as nothing, leaving just the amino acid.
    /// </summary>
    public static class PositionTypeUtils
    {
        /// <summary>
        /// Orders position types as the enum declares them, Anywhere first.
        /// </summary>
        public class Comparer : IComparer<position_t>
        {
            public int Compare(position_t x, position_t y)
            {
                return x.CompareTo(y);
            }
        }

        /// <summary>
        /// The Unimod text of the position, e.g. "Protein N-term".
        /// </summary>
        public static string GetComboBoxDisplayString(position_t positionType)
        {
            if (positionType == position_t.Anywhere)
            {
                return "";
            }
            var xmlEnum = (XmlEnumAttribute)Attribute.GetCustomAttribute(typeof(position_t).GetField(positionType.ToString()), typeof(XmlEnumAttribute));
            return xmlEnum != null ? xmlEnum.Name : positionType.ToString();
        }

        public static string GetPreferredByonicString(position_t positionType)
        {
            switch (positionType)
            {
                case position_t.AnyNTerm:
                    return "NTerm";
                case position_t.AnyCTerm:
                    return "CTerm";
                case position_t.ProteinNTerm:
                    return "Protein NTerm";
                case position_t.ProteinCTerm:
                    return "Protein CTerm";
                default:
                    return "";
            }
        }
    }
}
