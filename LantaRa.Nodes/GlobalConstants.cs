/*
 * Holds shared label strings and the ByonicVersions table, which gives each ByonicSpecificVersion
 * its Version. ByonicMachineTypeUtils compares requested versions against these values; vLowest is
 * 0.0, so any non-null version reaches it.
 */
namespace LantaRa.Nodes
{
    using System;
    using System.Collections.Generic;
    public class GlobalConstants
    {
        public const string RecalibrationRestrictedToLabel  = "Recalibration specific for: ";
        public const string ByonicGlycanDatabases           = "Byonic/GlycanDatabases";

        public static readonly Dictionary<ByonicSpecificVersion, Version> ByonicVersions = new Dictionary<ByonicSpecificVersion, Version>()
        {
            { ByonicSpecificVersion.vLowest, new Version(0,0)},
            { ByonicSpecificVersion.v2dot9,  new Version(2,9)},
            { ByonicSpecificVersion.v4dot1,  new Version(4,1)}
        };
    }
}
