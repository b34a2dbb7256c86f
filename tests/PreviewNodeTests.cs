/*
 * Runs the Preview node end to end on spectra built in memory. MakeNode gives each node a fresh
 * folder with a two-entry FASTA file. Tests feed batches through SpectraSentForSearch, then call
 * AllSpectraSentForSearch to run the search. The checks read the files left beside the result
 * base: the MGF and properties file in the working folder, the recalibrated MGF, the summary
 * shortcut and the suggested workflow. Console output and thread culture are replaced during the
 * run and restored in finally.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using LantaRa.Example;
using LantaRa.Nodes;
using Thermo.Magellan.Core.Exceptions;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.Processing.Workflows;
using Xunit;

namespace LantaRa.Tests
{
    public class PreviewNodeTests
    {
        /// <summary>
        /// Every spectrum gets retention time 12.5, charge 2, one precursor centroid and the same
        /// single peak, so only order, polarity and precursor mass vary.
        /// </summary>
        private static MassSpectrumCollection Spectra(params (MSOrderType order, PolarityType polarity, double precursor)[] spectra)
        {
            var collection = new MassSpectrumCollection();
            foreach (var (order, polarity, precursor) in spectra)
            {
                var spectrum = new MassSpectrum();
                spectrum.ScanEvent.MSOrder = order;
                spectrum.ScanEvent.Polarity = polarity;
                spectrum.Header.RetentionTimes.Add(12.5);
                spectrum.Precursor.Charge = 2;
                spectrum.Precursor.MonoisotopicPeakCentroids.Add(new MassCentroid(precursor, 0));
                spectrum.PeakCentroids.Add(new MassCentroid(175.119, 1000));
                collection.Add(spectrum);
            }
            return collection;
        }

        private static (PreviewNode node, string resultBase) MakeNode(string consoleFolder = null)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            var fasta = Path.Combine(folder, "human.fasta");
            File.WriteAllText(fasta, ">sp|P1|A_HUMAN\nPEPTIDEK\n>sp|P2|B_HUMAN\nSAMPLER\n");
            var node = Program.MakePreviewNode(Path.Combine(folder, "study.pdResult"), "/raw/run1.raw", fasta);
            // Pointing PreviewDirectory at another folder lets a test run the node where the
            // console program is absent.
            if (consoleFolder != null)
                node.PreviewDirectory.Value = consoleFolder;
            // Relative paths resolve from the test binaries' folder, whatever an earlier test left
            // as current directory.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            return (node, Path.Combine(folder, "study"));
        }

        [Fact]
        public void SearchesTheMsnPositiveSpectraAndSuggestsAByonicWorkflow()
        {
            var (node, resultBase) = MakeNode();
            node.CysteineModificationMass.Value = "+57.021464 (carbamidomethylation)";
            node.Enzyme.SetValueFromString("Trypsin (Semi(C-Term))");
            var output = new StringWriter();
            var console = Console.Out;
            var culture = Thread.CurrentThread.CurrentCulture;
            Console.SetOut(output);
            // German culture uses a decimal comma, so the "500.1"-style assertions below prove
            // that numbers are written culture-independently.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // Only MS2 positive spectra are kept: 500.1, 600.3 and then 800.5 from the second
                // batch. MS1 and negative spectra are dropped, and titles run 1–3 across batches.
                node.SpectraSentForSearch(null, Spectra((MSOrderType.Ms2, PolarityType.Positive, 500.1), (MSOrderType.Ms, PolarityType.Positive, 900.2), (MSOrderType.Ms2, PolarityType.Positive, 600.3)));
                node.SpectraSentForSearch(null, Spectra((MSOrderType.Ms2, PolarityType.Negative, 700.4), (MSOrderType.Ms2, PolarityType.Positive, 800.5)));
                node.AllSpectraSentForSearch();
            }
            finally
            {
                Console.SetOut(console);
                Thread.CurrentThread.CurrentCulture = culture;
            }

            var workingDirectory = resultBase + ".prv[2]";
            var mgf = File.ReadAllLines(Path.Combine(workingDirectory, "study.mgf"));
            Assert.Equal(new[] { "TITLE=1", "TITLE=2", "TITLE=3" }, mgf.Where(l => l.StartsWith("TITLE=")));
            Assert.Equal(new[] { "PEPMASS=500.1", "PEPMASS=600.3", "PEPMASS=800.5" }, mgf.Where(l => l.StartsWith("PEPMASS=")));
            // 12.5 × 60 = 750, so the retention time is taken as minutes and written in seconds.
            Assert.Contains("RTINSECONDS=750", mgf);
            Assert.Contains("175.119 1000", mgf);

            var parameters = new ParameterSet();
            parameters.ReadFromJavaStylePropertiesFile(Path.Combine(workingDirectory, "study.prv"));
            Assert.Equal("+57.021464 (carbamidomethylation)", parameters.Get("CysMod"));
            // Semi C-term trypsin becomes DigestType 1 with cleavage letters KR.
            Assert.Equal("1", parameters.Get("DigestType"));
            Assert.Equal("KR", parameters.Get("DigestLetters"));
            Assert.Equal(Path.Combine(workingDirectory, "study.mgf"), parameters.Get("SpectraFiles"));
            Assert.Equal(workingDirectory, parameters.Get("OutputFolder"));
            // The database path points into the scratch directory, and no copy is left there after
            // the run.
            Assert.Equal(Path.Combine(ServerConfiguration.WorkFlowScratchDirectory, "human.fasta"), parameters.Get("DatabaseFiles"));
            Assert.False(File.Exists(parameters.Get("DatabaseFiles")));

            Assert.StartsWith("# Recalibrated", File.ReadLines(resultBase + ".recal.mgf").First());
            Assert.Contains("TargetPath=" + Path.Combine(workingDirectory, "study", "study_summary.html"), File.ReadAllText(resultBase + "_summary.html.lnk"));
            Assert.Contains("Search successful.", output.ToString());
            Assert.Contains("[Hint] HTML summary (left-click to select + right-click to copy) at: " + resultBase + "_summary.html.lnk", output.ToString());

            // The suggested workflow carries the node's settings into the downstream node. The
            // cysteine mass becomes a fixed C modification named after the text in parentheses,
            // and the recalibration data is embedded as escaped XML.
            var workflow = File.ReadAllText(resultBase + ".suggestedByonicSearch.pdAnalysis");
            Assert.Contains("Name=\"" + PreviewNode.ByonicFromPreviewWorkflowName + "\"", workflow);
            Assert.Contains("<ProcessingNodeParameter Name=\"Enzyme\">Trypsin (Semi(C-Term))</ProcessingNodeParameter>", workflow);
            Assert.Contains("<ProcessingNodeParameter Name=\"FastaDatabase\">human.fasta</ProcessingNodeParameter>", workflow);
            Assert.Contains("<ProcessingNodeParameter Name=\"PrecursorMassTolerance\">10 ppm</ProcessingNodeParameter>", workflow);
            Assert.Contains("<ProcessingNodeParameter Name=\"ModificationsText\">carbamidomethylation / +57.021464 @ C | fixed</ProcessingNodeParameter>", workflow);
            Assert.Contains("&lt;MSMS_data_file&gt;run1.raw&lt;/MSMS_data_file&gt;", workflow);
            Assert.Contains("<ProcessingNodeParameter Name=\"DoNotEdit\">Recalibration specific for: run1.raw</ProcessingNodeParameter>", workflow);
            Assert.Contains("<ProcessingNodeParameter Name=\"UnrecognizedActivationTypeReplacement\">HCD</ProcessingNodeParameter>", workflow);
        }

        [Fact]
        public void RefusesToSearchWithoutTheConsoleProgramOrWithoutSpectra()
        {
            var emptyFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            // With no console program in the folder, the first batch already throws.
            var (withoutConsole, _) = MakeNode(emptyFolder);
            var error = Assert.Throws<MagellanProcessingException>(() => withoutConsole.SpectraSentForSearch(null, Spectra((MSOrderType.Ms2, PolarityType.Positive, 500.1))));
            Assert.Contains("Standalone Preview not found", error.Message);

            var (withoutSpectra, resultBase) = MakeNode();
            // A batch with only MS1 spectra leaves nothing to search, so the final call throws and
            // writes no workflow.
            withoutSpectra.SpectraSentForSearch(null, Spectra((MSOrderType.Ms, PolarityType.Positive, 900.2)));
            error = Assert.Throws<MagellanProcessingException>(() => withoutSpectra.AllSpectraSentForSearch());
            Assert.Equal("ERROR: No spectra to search.", error.Message);
            Assert.False(File.Exists(resultBase + ".suggestedByonicSearch.pdAnalysis"));
        }

        [Fact]
        public void WorkflowCreatorConvertsPreviewCodesToTheWorkflowsWords()
        {
            // Codes 0 and 2 both map to "Full"; 1 is Semi(C-Term), 3 is Semi(N-Term) and 4 is
            // Unspecific.
            Assert.Equal(new[] { "Full", "Semi(C-Term)", "Full", "Semi(N-Term)", "Unspecific" },
                         Enumerable.Range(0, 5).Select(PDWorkflowCreator.ConvertToDigestionSpecificityStringPD2Point0));
            Assert.Equal("Both: HCD & ETD", PDWorkflowCreator.ConvertToFragmentationTypeStringForByonicNode(5));
            // For the spectrum selector, code 5 gives HCD, and 6 and 7 fall back to CID.
            Assert.Equal(new[] { "CID", "HCD", "ETD", "EThcD", "HCD", "CID", "CID" },
                         new[] { 0, 2, 3, 4, 5, 6, 7 }.Select(PDWorkflowCreator.ConvertToFragmentationTypeStringForSpectrumSelectorNode));
            Assert.Equal("ppm", PDWorkflowCreator.ConvertToPPMOrDaString(0));
            Assert.Equal("Da", PDWorkflowCreator.ConvertToPPMOrDaString(1));
        }
    }
}
