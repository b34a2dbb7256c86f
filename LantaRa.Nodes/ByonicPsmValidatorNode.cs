/*
 * A pass-through node in a processing workflow that accepts peptide-spectrum matches (PSMs) that
 * include decoys and offers them downstream as validated PSMs, without validating anything itself.
 * When a parent node finishes, it at once reports its own completion for the PSM data type.
 */
using System;
using Thermo.Magellan.BL.Data.Constants;
using Thermo.Magellan.BL.Processing;
using Thermo.Magellan.BL.Processing.Interfaces;

namespace LantaRa.Nodes
{
    /// <summary>
    /// The two connection-point contracts below move the PSM data type from the with-decoys
    /// attribute to the validated attribute. No PSM data is changed.
    /// </summary>
    [ProcessingNode("7106A6B5-73B4-4864-8BAE-A2BC590AC5F2", DisplayName = "JALVEVO-Byonic PSM Validator", MainVersion = 1, MinorVersion = 0, Visible = true, Category = "PSM Validation",
        Description = "Optional. Does nothing, but needed for JALVEVO-Byonic workflows with precursor-based quantitation. Caveat: Including this node in the workflow messes up PSM coloring (green vs. yellow vs. red).")]
    [ProcessingNodeAppearance(BackgroundColor = "White", ImageLargeSource = "jalvevo-logo-transparent-32x32.png", ImageSmallSource = "jalvevo-logo-transparent-16x16.png")]
    [ConnectionPointDataContract("IncomingIdentifications", WellKnownDataTypes.Psms,
        DataTypeAttributes = new string[] { "http://thermo.magellan.com/owl/DataTypes/WithDecoys" })]
    [ConnectionPointDataContract("OutgoingIdentifications", WellKnownDataTypes.Psms,
        DataTypeAttributes = new string[] { "http://thermo.magellan.com/owl/DataTypes/Validated" })]
    [PublisherInformation(Publisher = "Northwind Bio Inc.")]
    [LegalInformation(
        LicenseType = StandardLicenseTypes.UserLicense,
        LegalNotice = "Copyright © 2011-2018 Northwind Bio Inc.\r\nJALVEVO-Byonic PSM Validator node version "+VersionInfo.Version,
        LicenseText = "Please see the end user software license agreement at http://www.northwind-bio.example/products/license-byonic-preview/"
    )]
    public class ByonicPsmValidatorNode : ProcessingNode
    {
        // Runs when a parent node completes. No work happens in between, so control passes
        // straight on.
        public override void OnParentNodeFinished(IProcessingNode sender, ResultsArguments eventArgs)
        {
            // Reports only the PSM data type. The finishing parent, not this node, is passed into
            // the results arguments.
            FireProcessingFinishedEvent(new SingleResultsArguments(new string[]{WellKnownDataTypes.Psms}, sender));
        }
    }
}
