/*
 * Describes one ByonicMachineType: its display description, read from a DescriptionAttribute on
 * the enum field, and its fragmentation identifier string from the static Ids table. The
 * constructor fills all three read-only properties, so a type missing from Ids cannot produce an
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace LantaRa.Nodes
{
    public class ByonicMachineTypeMeta
    {
        /// <summary>
        /// Combined types map to comma-separated identifier lists, for example CIDnETD to
        /// "frag:cid, frag:etd". Each value is distinct, which lets ByonicMachineTypeUtils search
        /// this table by value.
        /// </summary>
        public static readonly Dictionary<ByonicMachineType, string> Ids = new Dictionary<ByonicMachineType, string>
        {
            { ByonicMachineType.CID, "frag:cid" },
            { ByonicMachineType.TOF_TOF, "frag:toftof" },
            { ByonicMachineType.HCD, "frag:qtof_hcd" },
            { ByonicMachineType.ETD, "frag:etd" },
            { ByonicMachineType.ECD, "frag:ecd" },
            { ByonicMachineType.EThcD, "frag:ethcd" },
            { ByonicMachineType.NETD, "frag:netd"},
            { ByonicMachineType.UVPD, "frag:uvpd"},
            { ByonicMachineType.NUVPD, "frag:nuvpd"},
            { ByonicMachineType.HCDnETD, "frag:hcd, frag:etd" },
            { ByonicMachineType.CIDnETD, "frag:cid, frag:etd" },
            { ByonicMachineType.CIDnHCD, "frag:cid, frag:hcd" },
            { ByonicMachineType.HCDnEThCD, "frag:hcd, frag:ethcd" },
            { ByonicMachineType.ThermoHeaders, "ma:ftms, ma:itms"},
        };

        public ByonicMachineTypeMeta(ByonicMachineType byonicMachineType)
        {
            ByonicMachineType = byonicMachineType;
            Description = GetEnumDescription(byonicMachineType);
            string byonicMachineMetaId;
            if (Ids.TryGetValue(byonicMachineType, out byonicMachineMetaId))
            {
                Id = byonicMachineMetaId;
            }
            else
            {
                Id = Ids[ByonicMachineType.CID];
                // Any type without an entry here ends in an ArgumentException, so a new enum
                // member needs a row in Ids first.
                throw new ArgumentException("Machine type Id list appear to be incomplete and missing: " + byonicMachineType.ToString());
            }
        }

        public ByonicMachineType ByonicMachineType { get; private set; }
        public string Description { get; private set; }
        public string Id { get; private set; }

        /// <summary>
        /// Returns the DescriptionAttribute text when the enum field carries one, and the member
        /// name otherwise; a null argument gives an empty string.
        /// </summary>
        private static string GetEnumDescription(Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = (fieldInfo?.GetCustomAttributes(typeof(DescriptionAttribute), false).SingleOrDefault()) as DescriptionAttribute;
            if (attribute != null)
            {
                return attribute.Description;
            }
            return value.ToString();
        }
    }
}
