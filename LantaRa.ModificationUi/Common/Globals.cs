/*
 * Holds constants and settable static state for the modification UI, and builds its tooltip text.
 * The ProteomeDiscoverer_2_0 flag decides whether GetStaticText and GetDynamicText return the
 * Static/Dynamic or the Fixed/Variable wording. Every tooltip builder calls those two methods each
 * time it runs, so changing the flag affects only tooltips built after the change.
 */
using System;

namespace LantaRa.ModificationUi.Common
{
    public static class Globals
    {
        public const string GlycanDbTag = "file:///";

        /// <summary>
        /// The line at which ByonicStringUtils.SeparateUITextVsFineControlSyntaxText splits the
        /// text.
        /// </summary>
        public const string CustomModTextSeparator = "% Custom modification text below";

        /// <summary>
        /// When set, tooltips say "Static"/"Dynamic" instead of "Fixed"/"Variable".
        /// </summary>
        public static bool ProteomeDiscoverer_2_0 { get; set; } = false;

        public static bool ProteomeDiscoverer_1_4 { get; set; } = false;

        public static string GetStaticText()
        {
            if(ProteomeDiscoverer_2_0)
            {
                return "Static";
            }

            return "Fixed";
        }

        public static string GetDynamicText()
        {
            if(ProteomeDiscoverer_2_0)
            {
                return "Dynamic";
            }

            return "Variable";
        }

        /// <summary>
        /// This property has no initializer, so it is null until a caller sets it.
        /// </summary>
        public static string GlycanDBDirectory { get; set; }

        /// <summary>
        /// This array is also null until a caller assigns it.
        /// </summary>
        public static string[] GlycanDBs { get; set; }

        public static string GetToolTipTextModificationComboBox()
        {
            // The three options are separate lines joined with "\n", each starting with "- ".
            return "- Select modification from pulldown, or\n" + "- To search for a modification, type first the few characters of the name, or\n" + "- Type or paste custom modification";
        }

        public static string GetToolTipTextModificationFineControlComboBox()
        {
            // The fixed text comes first, then a blank line from the doubled "\n", then the
            // variable text.
            return GetToolTipTextStaticModification() + "\n\n" + GetToolTipTextDynamicModification();
        }

        public static string GetToolTipTextGlycanFineControlComboBox()
        {
            // The glycan tooltip gives only the variable-modification explanation, with no fixed
            // part.
            return GetToolTipTextDynamicModification();
        }

        private static string GetToolTipTextStaticModification()
        {
            // GetStaticText is lowercased in the last sentence so it reads "fixed" or "static"
            // mid-sentence.
            return GetStaticText() + " modifications are applied universally, to every instance of \n" + "the target amino acid/terminus. There is no computational cost \n" + "for using " + GetStaticText().ToLower() + " modifications.";
        }

        private static string GetToolTipTextDynamicModification()
        {
            // Tooltip lines are broken with explicit "\n" plus a trailing space before each break.
            return GetDynamicText() + " modifications may or may not be present. The number \n" + "after \"common\" or \"rare\" determines the maximum number of \n" + "occurrences of the modification per peptide. The higher this \n" + "number the larger the computational cost.";
        }
    }
}
