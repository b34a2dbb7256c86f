/*
 * Pairs a ByonicMachineType value with a display description and a string Id from the Ids table.
 * The constructor fills all three read-only properties at once. The description comes from the
 * enum member's DescriptionAttribute when one is present, else from the member name. A value
 * missing from Ids makes the constructor throw, so every enum member that gets wrapped needs an
 * entry.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Reflection;


    public class ByonicMachineTypeMeta
    {
        /// <summary>
        /// Combined types map to a comma-separated list of single Ids, e.g. HCDnETD gives
        /// "frag:hcd, frag:etd". ConvertFromString searches these values in reverse, so each value
        /// must stay unique.
        /// </summary>
        public static readonly Dictionary<ByonicMachineType, string> Ids = new Dictionary<ByonicMachineType, string>() {
            { ByonicMachineType.CID    , "frag:cid"  },
            { ByonicMachineType.TOF_TOF, "frag:toftof" },
            { ByonicMachineType.HCD    , "frag:qtof_hcd"  },
            { ByonicMachineType.ETD    , "frag:etd" },
            { ByonicMachineType.ECD    , "frag:ecd" },
            { ByonicMachineType.EThcD  , "frag:ethcd" },
            { ByonicMachineType.NETD   , "frag:netd" },
            { ByonicMachineType.UVPD   , "frag:uvpd" },
            { ByonicMachineType.NUVPD  , "frag:nuvpd" },
            { ByonicMachineType.HCDnETD, "frag:hcd, frag:etd"  },
            { ByonicMachineType.CIDnETD, "frag:cid, frag:etd"  },
            { ByonicMachineType.CIDnHCD, "frag:cid, frag:hcd"  },
            { ByonicMachineType.HCDnEThCD, "frag:hcd, frag:ethcd"},
            { ByonicMachineType.ThermoHeaders, "ma:ftms, ma:itms"},

        };

        public ByonicMachineTypeMeta(ByonicMachineType byonicMachineType)
        {
            ByonicMachineType = byonicMachineType;
            Description      = GetEnumDescription(byonicMachineType);
            string id;
            if (Ids.TryGetValue(byonicMachineType, out id))
            {
                Id = id;
                return;
            }
            Id = Ids[ByonicMachineType.CID];
            throw new ArgumentException("Machine type Id list appear to be incomplete and missing: " + byonicMachineType);
        }

        public ByonicMachineType ByonicMachineType { get; private set; }
        public string            Description      { get; private set; }
        public string            Id               { get; private set; }
        static string GetEnumDescription(Enum value)
        {
            if(value == null) return string.Empty;
            var enumType     = value.GetType();
            var fi           = enumType.GetField(value.ToString());
            // fi is null when value.ToString() is not a field name, such as an undefined numeric
            // value like (ByonicMachineType)99 that prints as "99"; the name string is then
            // returned.
            var descriptions = fi?.GetCustomAttributes(typeof(DescriptionAttribute), false).SingleOrDefault();
            if (descriptions is DescriptionAttribute attribute) return attribute.Description;
            return value.ToString();
        }
    }
}
