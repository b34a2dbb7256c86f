/*
 * Holds shared enumerations and constants: machine types with display text, a version selector, a
 * table mapping each selector to a concrete Version, and two string constants.
 */
using System;
using System.Collections.Generic;

namespace LantaRa.Nodes
{
    /// <summary>
    /// Each Description attribute holds the member's display text; members get default values 0 to
    /// 13, not bit flags, so combined types such as HCDnETD are single values of their own.
    /// </summary>
    public enum ByonicMachineType
    {
        [System.ComponentModel.Description("CID low energy")]
        CID,

        [System.ComponentModel.Description("TOF-TOF")]
        TOF_TOF,

        [System.ComponentModel.Description("HCD")]
        HCD,

        [System.ComponentModel.Description("ETD")]
        ETD,

        [System.ComponentModel.Description("ECD")]
        ECD,

        [System.ComponentModel.Description("EThcD")]
        EThcD,

        [System.ComponentModel.Description("NETD")]
        NETD,

        [System.ComponentModel.Description("UVPD")]
        UVPD,

        [System.ComponentModel.Description("NUVPD")]
        NUVPD,

        [System.ComponentModel.Description("Both: HCD & ETD")]
        HCDnETD,

        [System.ComponentModel.Description("Both: CID & ETD")]
        CIDnETD,

        [System.ComponentModel.Description("Both: CID & HCD")]
        CIDnHCD,

        [System.ComponentModel.Description("Both: HCD & EThcD")]
        HCDnEThCD,

        [System.ComponentModel.Description("Thermo scan headers")]
        ThermoHeaders,
    }

    /// <summary>
    /// The explicit values 0, 1, 2 follow the same order as the Versions they map to in
    /// ByonicVersions.
    /// </summary>
    public enum ByonicSpecificVersion
    {
        vLowest=0,
        v2dot9=1,
        v4dot1=2,
    }

    public class GlobalConstants
    {
        /// <summary>
        /// vLowest maps to 0.0, which compares no higher than any other two-part Version.
        /// </summary>
        public static readonly Dictionary<ByonicSpecificVersion, Version> ByonicVersions = new Dictionary<ByonicSpecificVersion, Version>
        {
            { ByonicSpecificVersion.vLowest, new Version(0,0) },
            { ByonicSpecificVersion.v2dot9, new Version(2,9) },
            { ByonicSpecificVersion.v4dot1, new Version(4,1) },
        };

        /// <summary>
        /// The trailing ": " means text appended directly sits one space after the colon.
        /// </summary>
        public const string RecalibrationRestrictedToLabel = "Recalibration specific for: ";
        public const string ByonicGlycanDatabases = @"Byonic/GlycanDatabases";
    }
}
