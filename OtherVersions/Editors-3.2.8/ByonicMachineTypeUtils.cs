/*
 * Converts ByonicMachineType values to and from the forms other code uses: integer codes,
 * identifier strings, descriptions and combobox indexes. IdByByonicVersion first runs Validate,
 * which rejects a type from a group with a higher version than the target. It then returns the
 * integer code for versions below v4dot1's version, or the ByonicMachineTypeMeta identifier from
 * that version on. ConvertFromUi and ValidateUi share PdNodesMachineTypes, whose order must match
 * the descriptions shown in the fragmentation combobox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace LantaRa.Nodes
{
    public class ByonicMachineTypeUtils
    {
        /// <summary>
        /// Shared suffix for version errors; callers append version text after it.
        /// </summary>
        private static readonly string TypeErrMessage = ": this type is only available in Byonic since version ";
        /// <summary>
        /// Order matters here. ConvertFromUi uses a combobox index directly into this list, so
        /// index 1 gives HCD, and ValidateUi checks the combobox against it. TOF_TOF is the only
        /// Ids entry left out.
        /// </summary>
        public static readonly List<ByonicMachineType> PdNodesMachineTypes = new List<ByonicMachineType>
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
            ByonicMachineType.ThermoHeaders
        };

        /// <summary>
        /// The reverse of ConvertToInt; any unknown code gives CID.
        /// </summary>
        private static ByonicMachineType ConvertFromInt(int machineType)
        {
            switch (machineType)
            {
                case 1:
                    return ByonicMachineType.CID;
                case 2:
                    return ByonicMachineType.HCD;
                case 3:
                    return ByonicMachineType.ETD;
                case 4:
                    return ByonicMachineType.EThcD;
                case 5:
                    return ByonicMachineType.HCDnETD;
                case 6:
                    return ByonicMachineType.CIDnETD;
                case 7:
                    return ByonicMachineType.CIDnHCD;
            }
            return ByonicMachineType.CID;
        }

        /// <summary>
        /// Gives the integer code used below v4dot1. HCD through CIDnHCD map to 2 to 7, and types
        /// grouped under v2dot9 or v4dot1 throw with that version's first two fields in the
        /// message. CID and any other type fall through to 1.
        /// </summary>
        private static int ConvertToInt(ByonicMachineType machineType)
        {
            switch (machineType)
            {
                case ByonicMachineType.HCD:
                    return 2;
                case ByonicMachineType.ETD:
                    return 3;
                case ByonicMachineType.EThcD:
                    return 4;
                case ByonicMachineType.HCDnETD:
                    return 5;
                case ByonicMachineType.CIDnETD:
                    return 6;
                case ByonicMachineType.CIDnHCD:
                    return 7;
                case ByonicMachineType.NETD:
                case ByonicMachineType.UVPD:
                case ByonicMachineType.NUVPD:
                    throw new ArgumentException(machineType.ToString() + TypeErrMessage + GlobalConstants.ByonicVersions[ByonicSpecificVersion.v2dot9].ToString(2));
                case ByonicMachineType.HCDnEThCD:
                case ByonicMachineType.ThermoHeaders:
                    throw new ArgumentException(machineType.ToString() + TypeErrMessage + GlobalConstants.ByonicVersions[ByonicSpecificVersion.v4dot1].ToString(2));
            }
            return 1;
        }

        /// <summary>
        /// Does a reverse lookup in ByonicMachineTypeMeta.Ids by exact value; for example,
        /// "frag:cid, frag:etd" gives CIDnETD. Any other spelling, spacing included, throws
        /// ArgumentException.
        /// </summary>
        private static ByonicMachineType ConvertFromString(string machineType)
        {
            if (ByonicMachineTypeMeta.Ids.ContainsValue(machineType))
            {
                return ByonicMachineTypeMeta.Ids.FirstOrDefault(x => x.Value == machineType).Key;
            }
            throw new ArgumentException("Unsupported machine type:" + machineType);
        }

        public static string DescriptionFromInt(int machineType)
        {
            // Every type ConvertFromInt can return has an Ids entry, so this path returns a
            // description for any integer.
            ByonicMachineTypeMeta machineTypeMeta = new ByonicMachineTypeMeta(ConvertFromInt(machineType));
            return machineTypeMeta.Description;
        }

        public static string DescriptionFromString(string machineType)
        {
            ByonicMachineTypeMeta machineTypeMeta = new ByonicMachineTypeMeta(ConvertFromString(machineType));
            return machineTypeMeta.Description;
        }

        /// <summary>
        /// Throws when byonicMachineType belongs to a group with a higher version than the one
        /// picked for byonicVersion. The SortedDictionary orders the groups by
        /// ByonicSpecificVersion key, and LastOrDefault picks the last group in that order whose
        /// version in GlobalConstants.ByonicVersions is at or below byonicVersion.
        /// </summary>
        public static void Validate(ByonicMachineType byonicMachineType, Version byonicVersion)
        {
            var machineTypes = new SortedDictionary<ByonicSpecificVersion, List<ByonicMachineType>>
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
                        ByonicMachineType.CIDnHCD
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
            // If no group qualifies, LastOrDefault yields a default pair with a null list, which
            // the next check turns into an exception.
            var highestVersionMachineTypes = machineTypes.LastOrDefault(x => GlobalConstants.ByonicVersions[x.Key] <= byonicVersion);
            if (highestVersionMachineTypes.Value == null || highestVersionMachineTypes.Value.Count == 0)
            {
                throw new ArgumentException(byonicMachineType.ToString() + " is not fully implemented in Byonic/Preview Nodes");
            }
            // Every group with a higher version is searched for the type. For example, if v2dot9
            // is picked and ByonicVersions gives v4dot1 a higher version, NETD passes while
            // HCDnEThCD throws.
            foreach (var key in machineTypes.Keys)
            {
                if (GlobalConstants.ByonicVersions[key] > GlobalConstants.ByonicVersions[highestVersionMachineTypes.Key] && machineTypes[key].Contains(byonicMachineType))
                {
                    throw new ArgumentException(byonicMachineType.ToString() + TypeErrMessage + "highest=" +
                        GlobalConstants.ByonicVersions[highestVersionMachineTypes.Key].ToString(2) + "," + GlobalConstants.ByonicVersions[key].ToString(2));
                }
            }
        }

        public static string IdByByonicVersion(ByonicMachineType byonicMachineType, Version byonicVersion)
        {
            Validate(byonicMachineType, byonicVersion);
            // Below v4dot1 the result is a number as text, so HCD gives "2"; from v4dot1 on it is
            // the Ids string, so HCD gives "frag:qtof_hcd".
            if (byonicVersion < GlobalConstants.ByonicVersions[ByonicSpecificVersion.v4dot1])
            {
                return ConvertToInt(byonicMachineType).ToString();
            }
            ByonicMachineTypeMeta machineTypeMeta = new ByonicMachineTypeMeta(byonicMachineType);
            return machineTypeMeta.Id;
        }

        public static ByonicMachineType ConvertFromUi(int machineTypeIndex)
        {
            // An index outside 0 to 12 makes the List indexer throw ArgumentOutOfRangeException.
            return PdNodesMachineTypes[machineTypeIndex];
        }

        /// <summary>
        /// Passes only when the descriptions match those of PdNodesMachineTypes in the same order
        /// and count, which keeps combobox indexes consistent with ConvertFromUi.
        /// </summary>
        public static void ValidateUi(IEnumerable<string> descriptions)
        {
            var uiMachineDescriptions = new List<string>();
            foreach (var x in ByonicMachineTypeUtils.PdNodesMachineTypes)
            {
                var machineTypeMeta = new ByonicMachineTypeMeta(x);
                uiMachineDescriptions.Add(machineTypeMeta.Description);
            }
            var machineCombobo = descriptions;
            if (!machineCombobo.SequenceEqual(uiMachineDescriptions))
            {
                throw new ArgumentException("Inconsistent Fragmentation combobox values.");
            }
        }
    }
}
