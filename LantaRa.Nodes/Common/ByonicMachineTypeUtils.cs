/*
 * Converts fragmentation machine types between the enum, legacy numeric codes, string Ids and UI
 * list indexes, and checks them against an engine version. IdByByonicVersion is the main route: it
 * runs Validate, then gives the numeric code below 4.1 and the ByonicMachineTypeMeta Id from 4.1
 * on. The version thresholds come from GlobalConstants.ByonicVersions, which must hold every
 * ByonicSpecificVersion key used here. ValidateUi makes sure the UI combobox lists descriptions in
 * PdNodesMachineTypes order, so ConvertFromUi can map a selected index straight to a type.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using LantaRa.Nodes;

    public class ByonicMachineTypeUtils
    {
        /// <summary>
        /// Order matters: index i of the UI combobox maps to element i here, and ValidateUi
        /// compares against this order. TOF_TOF is absent, so it cannot be chosen from the UI.
        /// </summary>
        public static readonly List<ByonicMachineType> PdNodesMachineTypes     = new List<ByonicMachineType>
        {
             ByonicMachineType.CID,
             ByonicMachineType.HCD,
             ByonicMachineType.ETD,
             ByonicMachineType.ECD,
             ByonicMachineType.EThcD,
             ByonicMachineType.NETD,
             ByonicMachineType.UVPD,
             ByonicMachineType.NUVPD,
             ByonicMachineType.HCDnETD,
             ByonicMachineType.CIDnETD,
             ByonicMachineType.CIDnHCD,
             ByonicMachineType.HCDnEThCD,
             ByonicMachineType.ThermoHeaders,

        };
        /// <summary>
        /// Completed with a version from Version.ToString(2), e.g. "2.9".
        /// </summary>
        static readonly string TypeErrMessage = ": this type is only available in Byonic since version ";
        /// <summary>
        /// Numeric codes used by versions before 4.1, the reverse of ConvertToInt. Any unknown
        /// code, including 0 and negatives, falls back to CID.
        /// </summary>
        static ByonicMachineType ConvertFromInt(int machineType)
        {
            switch (machineType)
            {
                case  1: return ByonicMachineType.CID;
                case  2: return ByonicMachineType.HCD;
                case  3 :return ByonicMachineType.ETD;
                case  4: return ByonicMachineType.EThcD;
                case  5: return ByonicMachineType.HCDnETD;
                case  6: return ByonicMachineType.CIDnETD;
                case  7: return ByonicMachineType.CIDnHCD;
                default: return ByonicMachineType.CID;
            }
        }
        /// <summary>
        /// Gives the numeric code used below 4.1. CID and any type without its own case give 1.
        /// Types introduced in 2.9 or 4.1 throw, naming that version.
        /// </summary>
        static int ConvertToInt(ByonicMachineType machineType)
        {
            switch (machineType)
            {
                case ByonicMachineType.HCD   : return 2;
                case ByonicMachineType.ETD   : return 3;
                case ByonicMachineType.EThcD  : return 4;
                case ByonicMachineType.HCDnETD : return 5;
                case ByonicMachineType.CIDnETD :  return 6;
                case ByonicMachineType.CIDnHCD :  return 7;
                case ByonicMachineType.NETD:
                case ByonicMachineType.UVPD:
                case ByonicMachineType.NUVPD:
                    throw new ArgumentException(machineType + TypeErrMessage + GlobalConstants.ByonicVersions[ByonicSpecificVersion.v2dot9].ToString(2));

                case ByonicMachineType.HCDnEThCD:
                case ByonicMachineType.ThermoHeaders:
                    throw new ArgumentException(machineType + TypeErrMessage + GlobalConstants.ByonicVersions[ByonicSpecificVersion.v4dot1].ToString(2));

                case ByonicMachineType.CID:
                default                        : return 1;
            }
        }
        /// <summary>
        /// Reverse lookup of an exact Id string, e.g. "frag:cid, frag:etd" gives CIDnETD. The match
        /// is case- and space-sensitive, and an unknown or null string ends in the
        /// ArgumentException.
        /// </summary>
        static ByonicMachineType ConvertFromString(string machineType)
        {
            if (ByonicMachineTypeMeta.Ids.ContainsValue(machineType))
            {
                return ByonicMachineTypeMeta.Ids.FirstOrDefault(x => x.Value == machineType).Key;
            }
            throw new ArgumentException("Unsupported machine type:" + machineType);
        }
        /// <summary>
        /// Goes through ConvertFromInt, so an unknown code reports the CID description rather than
        /// failing.
        /// </summary>
        public static string DescriptionFromInt(int machineType)
        {
            return new ByonicMachineTypeMeta( ConvertFromInt(machineType)).Description;
        }
        public static string DescriptionFromString(string machineType)
        {
            return new ByonicMachineTypeMeta(ConvertFromString(machineType)).Description;
        }
        public static void Validate(ByonicMachineType byonicMachineType, Version byonicVersion)
        {
            // Each key lists the types first introduced in that version. A version supports the
            // types under its own key and every earlier key.
            var fragByonicMachineTypes = new SortedDictionary<ByonicSpecificVersion, List<ByonicMachineType>>()
            {
                {
                    ByonicSpecificVersion.vLowest,
                    new List<ByonicMachineType>
                    {
                        ByonicMachineType.CID,
                        ByonicMachineType.HCD,
                        ByonicMachineType.ETD,
                        ByonicMachineType.EThcD,
                        ByonicMachineType.HCDnETD,
                        ByonicMachineType.CIDnETD,
                        ByonicMachineType.CIDnHCD,
                    }
                },
                {
                    ByonicSpecificVersion.v2dot9,
                    new List<ByonicMachineType>
                    {
                        ByonicMachineType.NETD,
                        ByonicMachineType.UVPD,
                        ByonicMachineType.NUVPD
                    }
                },
                {
                    ByonicSpecificVersion.v4dot1,
                    new List<ByonicMachineType>
                    {
                        ByonicMachineType.HCDnEThCD,
                        ByonicMachineType.ThermoHeaders
                    }

                }
            };
            // SortedDictionary enumerates in ascending enum value, so LastOrDefault yields the
            // highest key whose version does not exceed byonicVersion; e.g. 3.0 gives v2dot9
            // because 4.1 is above it.
            var highestImplementedInVersion = fragByonicMachineTypes.LastOrDefault(x => GlobalConstants.ByonicVersions[x.Key] <= byonicVersion);
            // With vLowest at 0.0 any ordinary version qualifies, so this fires only when no key
            // does and LastOrDefault returns a default pair whose list is null.
            if (highestImplementedInVersion.Value == null || highestImplementedInVersion.Value.Count == 0)
            {
                throw new ArgumentException(byonicMachineType + " is not fully implemented in Byonic/Preview Nodes");
            }
            // Rejects a type listed under a later key. For example, HCDnEThCD with 3.0 throws,
            // citing 2.9 and 4.1. Types in no list, such as ECD or TOF_TOF, pass.
            foreach (var kvp in fragByonicMachineTypes)
            {
                if (GlobalConstants.ByonicVersions[kvp.Key] > GlobalConstants.ByonicVersions[highestImplementedInVersion.Key] &&
                    kvp.Value.Contains(byonicMachineType))
                {
                    throw new ArgumentException(byonicMachineType + TypeErrMessage + "highest=" 
                                                + GlobalConstants.ByonicVersions[highestImplementedInVersion.Key].ToString(2) + "," 
                                                + GlobalConstants.ByonicVersions[kvp.Key].ToString(2));
                }
            }
        }
        /// <summary>
        /// Below 4.1 this returns the numeric code as text, e.g. HCD at 2.9 gives "2". From 4.1 on
        /// it returns the Id, e.g. "frag:qtof_hcd". Validate runs first, so a type that is too new
        /// fails with its version message before ConvertToInt can throw its own.
        /// </summary>
        public static string IdByByonicVersion(ByonicMachineType byonicMachineType, Version byonicVersion)
        {
            Validate(byonicMachineType, byonicVersion);
            if (byonicVersion < GlobalConstants.ByonicVersions[ByonicSpecificVersion.v4dot1])
            {
                return ConvertToInt(byonicMachineType).ToString();
            }
            return new ByonicMachineTypeMeta(byonicMachineType).Id;
        }

        /// <summary>
        /// An index outside PdNodesMachineTypes makes the list indexer throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static ByonicMachineType ConvertFromUi(int machineTypeIndex)
        {
            return PdNodesMachineTypes[machineTypeIndex];
        }
        /// <summary>
        /// Builds the expected descriptions in PdNodesMachineTypes order and requires an exact
        /// ordered match, so a reordered, renamed, missing or extra UI entry throws.
        /// </summary>
        public static void ValidateUi(IEnumerable<string> descriptions)
        {
            var pdNodesMachineTypeDescription = new List<string>();
            foreach (var byonicMachineType in PdNodesMachineTypes)
            {
                var machineTypeMeta = new ByonicMachineTypeMeta(byonicMachineType);
                pdNodesMachineTypeDescription.Add(machineTypeMeta.Description);
            }
            if (!descriptions.SequenceEqual(pdNodesMachineTypeDescription))
            {
                throw new ArgumentException("Inconsistent Fragmentation combobox values.");
            }
        }

    }
}
