/*
 * Enumerates the selectable activation settings. Each member carries a Description attribute
 * holding its display text, so the text can differ from the member name, as "CID low energy" does
 * for CID. Underlying values follow declared order from 0, so inserting a member renumbers every
 * later one.
 */
using System.ComponentModel;

using LantaRa.Nodes;

namespace Common
{
    public enum ByonicMachineType
    {
        [Description("CID low energy")]
        CID,
        [Description("TOF-TOF")]
        TOF_TOF,
        [Description("HCD")]
        HCD,
        [Description("ETD")]
        ETD,
        [Description("ECD")]
        ECD,
        [Description("EThcD")]
        EThcD,
        [Description("NETD")]
        NETD,

        [Description("UVPD")]
        UVPD,
        [Description("NUVPD")]
        NUVPD,

        /// <summary>
        /// Combined members pair two single methods in one setting, and their display text begins
        /// with "Both:".
        /// </summary>
        [Description("Both: HCD & ETD")]
        HCDnETD,
        [Description("Both: CID & ETD")]
        CIDnETD,
        [Description("Both: CID & HCD")]
        CIDnHCD,
        [Description("Both: HCD & EThcD")]
        HCDnEThCD,

        /// <summary>
        /// Last member, with underlying value 13.
        /// </summary>
        [Description("Thermo scan headers")]
        ThermoHeaders
    }
}
