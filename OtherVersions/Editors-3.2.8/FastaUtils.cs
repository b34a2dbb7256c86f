/*
 * Normalizes a FASTA description line in two passes. First, the leading run of '>' characters is
 * collapsed to one. Then a line that, once trimmed, is exactly one of a fixed set of bare
 * ">sp|ID|" headers gets a contaminant label appended. The collapse runs first, so
 * ">>sp|ALBU_BOVIN|" still matches in the second pass. Both helpers are pure string functions with
 * no shared state, and a null line throws when its length is first read.
 */
namespace LantaRa.Nodes
{
    public class FastaUtils
    {
        public static string AdjustFastaDescriptionLine(string descriptionLine)
        {
            descriptionLine = AdjustFastaDescriptionLineForFocusedDatabase(descriptionLine);
            descriptionLine = AdjustFastaDescriptionLineForContaminantProtein(descriptionLine);
            return descriptionLine;
        }

        // >gi|179318|gb|AAA36360.1|  beta casein 1 [Bos taurus] 
        private static string AdjustFastaDescriptionLineForFocusedDatabase(string descriptionLine)
        {
            // determine position of first non-gt character (probably "g", but could be anything)
            int i;
            // Finds the index of the first character that is not '>'; for an empty line or one
            // made only of '>' characters the loop ends with i equal to the length.
            for (i = 0; i < descriptionLine.Length; i++)
            {
                if (descriptionLine[i] != '>')
                    break;
            }
            // back up one
            i--;

            // safety
            if (i < 0)
                i = 0;

            // Stepping back one keeps exactly one '>' in front: ">>>gi|1|" gives i=3, then 2, and
            // Substring(2) returns ">gi|1|". A line with no leading '>' gives i=0, then -1 clamped
            // to 0, so it comes back whole; "" returns "" and ">>>" returns ">".
            return descriptionLine.Substring(i);
        }

        /// <summary>
        /// Appends "(Common contaminant protein)" right after the trimmed header with no space
        /// between, so "&gt;sp|TRYP_PIG|" becomes "&gt;sp|TRYP_PIG|(Common contaminant protein)".
        /// </summary>
        private static string AdjustFastaDescriptionLineForContaminantProtein(string descriptionLine)
        {
            // Leading whitespace is not removed before the '>' collapse, so " >>sp|TRYP_PIG|"
            // keeps both '>' after trimming and falls to the default.
            string dl = descriptionLine.Trim();

            // The string switch compares whole values, ordinal and case-sensitive, so a line with
            // any text after the final '|', such as a protein name, does not match.
            switch(dl)
            {
                case ">sp|ALBU_BOVIN|": 
                case ">sp|AMYS_HUMAN|":
                case ">sp|CAS1_BOVIN|":
                case ">sp|CAS2_BOVIN|":
                case ">sp|CASB_BOVIN|":
                case ">sp|CASK_BOVIN|":
                case ">sp|CTRA_BOVIN|":
                case ">sp|CTRB_BOVIN|":
                case ">sp|K1C10_HUMAN|":
                case ">sp|K1C15_SHEEP|":
                case ">sp|K1C9_HUMAN|":
                case ">sp|K1H1_HUMAN|":
                case ">sp|K1H2_HUMAN|":
                case ">sp|K1H4_HUMAN|":
                case ">sp|K1H5_HUMAN|":
                case ">sp|K1H6_HUMAN|":
                case ">sp|K1H7_HUMAN|":
                case ">sp|K1H8_HUMAN|":
                case ">sp|K1HA_HUMAN|":
                case ">sp|K1HB_HUMAN|":
                case ">sp|K1M1_SHEEP|":
                case ">sp|K1M2_SHEEP|":
                case ">sp|K22E_HUMAN|":
                case ">sp|K2C1_HUMAN|":
                case ">sp|K2M1_SHEEP|":
                case ">sp|K2M2_SHEEP|":
                case ">sp|K2M3_SHEEP|":
                case ">sp|KRA33_SHEEP|":
                case ">sp|KRA34_SHEEP|":
                case ">sp|KRA3A_SHEEP|":
                case ">sp|KRA3_SHEEP|":
                case ">sp|KRA61_SHEEP|":
                case ">sp|KRB2A_SHEEP|":
                case ">sp|KRB2B_SHEEP|":
                case ">sp|KRB2C_SHEEP|":
                case ">sp|KRB2D_SHEEP|":
                case ">sp|KRHB1_HUMAN|":
                case ">sp|KRHB2_HUMAN|":
                case ">sp|KRHB3_HUMAN|":
                case ">sp|KRHB4_HUMAN|":
                case ">sp|KRHB5_HUMAN|":
                case ">sp|KRHB6_HUMAN|":
                case ">sp|KRUC_SHEEP|":
                case ">sp|LALBA_BOVIN|":
                case ">sp|LYSC_LYSEN|":
                case ">sp|PEPA_BOVIN|":
                case ">sp|PEPA_PIG|":
                case ">sp|PEPB_PIG|":
                case ">sp|PEPC_PIG|":
                case ">sp|SSPA_STAAU|":
                case ">sp|TRY1_BOVIN|":
                case ">sp|TRY2_BOVIN|":
                case ">sp|TRYP_PIG|":
                case ">sp|ALBU_HUMAN|":
                case ">sp|ANT3_HUMAN|":
                case ">sp|ANXA5_HUMAN|":
                case ">sp|B2MG_HUMAN|":
                case ">sp|BID_HUMAN|":
                case ">sp|CAH1_HUMAN|":
                case ">sp|CAH2_HUMAN|":
                case ">sp|CATA_HUMAN|":
                case ">sp|CATD_HUMAN|":
                case ">sp|CATG_HUMAN|":
                case ">sp|CO3_HUMAN|":
                case ">sp|CO5_HUMAN|":
                case ">sp|CRP_HUMAN|":
                case ">sp|CYB5_HUMAN|":
                case ">sp|CYC_HUMAN|":
                case ">sp|EGF_HUMAN|":
                case ">sp|FABPH_HUMAN|":
                case ">sp|GELS_HUMAN|":
                case ">sp|GSTA1_HUMAN|":
                case ">sp|GSTP1_HUMAN|":
                case ">sp|HBA_HUMAN|":
                case ">sp|HBB_HUMAN|":
                case ">sp|IGF2_HUMAN|":
                case ">sp|IL8_HUMAN|":
                case ">sp|KCRM_HUMAN|":
                case ">sp|LALBA_HUMAN|":
                case ">sp|LEP_HUMAN|":
                case ">sp|LYSC_HUMAN|":
                case ">sp|MYG_HUMAN|":
                case ">sp|NEDD8_HUMAN|":
                case ">sp|NQO1_HUMAN|":
                case ">sp|NQO2_HUMAN|":
                case ">sp|PDGFB_HUMAN|":
                case ">sp|PPIA_HUMAN|":
                case ">sp|PRDX1_HUMAN|":
                case ">sp|RASH_HUMAN|":
                case ">sp|RETBP_HUMAN|":
                case ">sp|SODC_HUMAN|":
                case ">sp|SUMO1_HUMAN|":
                case ">sp|SYH_HUMAN|":
                case ">sp|TAU_HUMAN|":
                case ">sp|THIO_HUMAN|":
                case ">sp|TNFA_HUMAN|":
                case ">sp|TRFE_HUMAN|":
                case ">sp|TRFL_HUMAN|":
                case ">sp|UB2E1_HUMAN|":
                case ">sp|UBE2C_HUMAN|":
                case ">sp|UBE2I_HUMAN|":
                case ">sp|UBIQ_HUMAN|":
                    dl += "(Common contaminant protein)";
                    break;
                default:
                    // Unmatched lines come back exactly as given, surrounding spaces included;
                    // only labelled lines are returned trimmed.
                    return descriptionLine;
            }            
            return dl;
        }
    }
}
