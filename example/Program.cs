/*
 * Runs the plug-in's nodes and parameter editors from the command line, filling in the host's part
 * itself. Main picks a command from the first argument. For preview, it builds a node bound to a
 * fresh result folder, applies Name=Value settings to the node's public Parameter fields by
 * reflection, reads the MGF spectra, feeds them in small batches and then signals the end. For
 * validator, it tells a validator node that an unrun parent finished. For editor, it finds the
 * extension type whose attribute Id matches the GUID and runs its editor against a
 * WorkflowEditorSite and the modifications and glycan databases from MakeHostData.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using LantaRa.Nodes;
using Thermo.Discoverer.Infrastructure.Composite;
using Thermo.Discoverer.Infrastructure.Interface.Services;
using Thermo.Discoverer.Infrastructure.Interface.UI;
using Thermo.Magellan.BL.Data.Constants;
using Thermo.Magellan.BL.DomainObjects;
using Thermo.Magellan.BL.Processing;
using Thermo.Magellan.BL.Processing.Interfaces;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Magellan.Processing.Workflows;
using Thermo.Magellan.Proteomics;
using Thermo.Magellan.Services.Interfaces;

namespace LantaRa.Example
{
    /// <summary>
    /// Plays the workflow host for the plug-in:
    ///   preview FASTA MGF [Name=Value...]  runs the Preview search node on the spectra of an MGF file
    ///   validator                          runs the PSM validator node after its parent node
    ///   editor GUID [value]                opens the parameter editor registered under GUID
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Kept small so even a short MGF reaches the node in several calls, e.g. 7 spectra go as
        /// batches of 3, 3 and 1.
        /// </summary>
        private const int SpectraPerBatch = 3;

        [STAThread]
        public static int Main(string[] args)
        {
            // Null when there are no arguments; no branch below then matches, so the usage text is
            // printed.
            var command = args.FirstOrDefault();
            // The two paths are made absolute before the current directory changes below, so
            // relative paths still point into the caller's folder.
            var inputs = command == "preview" ? args.Skip(1).Take(2).Select(Path.GetFullPath).ToList() : null;
            // The host runs in its own folder, where the plug-in's workflow template and guide are.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            // Everything after the FASTA and MGF paths is taken as Name=Value settings.
            if (command == "preview" && args.Length >= 3)
                return Preview(inputs[0], inputs[1], args.Skip(3));
            if (command == "validator")
                return Validator();
            // The value is optional; without it the editor starts from the empty string.
            if (command == "editor" && args.Length >= 2)
                return Editor(args[1], args.Length > 2 ? args[2] : "");

            // Reached for an unknown command or too few arguments, giving exit code 1.
            Console.Error.WriteLine("Usage: LantaRa.Example.exe preview FASTA MGF [Name=Value...] | validator | editor GUID [value]");
            return 1;
        }

        private static int Preview(string fastaPath, string mgfPath, IEnumerable<string> settings)
        {
            // Each run gets its own folder under the temp directory, named by the local time to
            // the second.
            var resultFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "LantaRa.Example", DateTime.Now.ToString("yyyyMMdd-HHmmss", CultureInfo.InvariantCulture))).FullName;
            // The result file takes the MGF name, e.g. run1.mgf gives run1.pdResult inside the
            // result folder.
            var node = MakePreviewNode(Path.Combine(resultFolder, Path.GetFileNameWithoutExtension(mgfPath) + ".pdResult"), mgfPath, fastaPath);
            foreach (var setting in settings)
            {
                // The name ends at the first '=', so a value may itself contain '='. GetField
                // without binding flags finds only public fields, and the field must hold a
                // Parameter or the cast throws.
                var nameEnd = setting.IndexOf('=');
                ((Parameter)typeof(PreviewNode).GetField(setting.Substring(0, nameEnd)).GetValue(node)).SetValueFromString(setting.Substring(nameEnd + 1));
            }

            // All spectra are held in memory before the first batch is sent.
            var spectra = ReadMgf(mgfPath);
            // i advances by SpectraPerBatch, and Skip/Take yields the shorter last batch.
            for (var i = 0; i < spectra.Count; i += SpectraPerBatch)
            {
                var batch = new MassSpectrumCollection();
                foreach (var spectrum in spectra.Skip(i).Take(SpectraPerBatch))
                    batch.Add(spectrum);
                node.SpectraSentForSearch(null, batch);
            }
            // Called once, after every batch has been sent.
            node.AllSpectraSentForSearch();

            Console.WriteLine("Files made in " + resultFolder + ":");
            // Lists files recursively, including the scratch folder made in MakePreviewNode. The
            // +1 drops the separator after the folder path.
            foreach (var file in Directory.GetFiles(resultFolder, "*", SearchOption.AllDirectories))
                Console.WriteLine("  " + file.Substring(resultFolder.Length + 1));
            return 0;
        }

        /// <summary>
        /// A Preview node of workflow 1 whose result file is resultFile, searching the spectra of
        /// inputFile against the FASTA file, with the console program found beside this program.
        /// </summary>
        public static PreviewNode MakePreviewNode(string resultFile, string inputFile, string fastaFile)
        {
            var dbConnectionManager = new DbConnectionManager();
            // Key 1 matches the WorkflowID given to the node below.
            dbConnectionManager.DbFileNames[1] = resultFile;
            GlobalServices.Instance.Register<IDbConnectionManager>(dbConnectionManager);
            // The scratch folder is made beside the result file, so it lands in the run's result
            // folder.
            ServerConfiguration.WorkFlowScratchDirectory = Directory.CreateDirectory(Path.Combine(Path.GetDirectoryName(resultFile), "scratch")).FullName;

            var node = new PreviewNode { WorkflowID = 1 };
            node.ProcessingNodeInfo.ProcessingNodeNumber = 2;
            node.ProcessingServices.CurrentWorkflow.Workflow.InputFiles.Add(new WorkflowInputFile { FullPhysicalFileName = inputFile });
            node.FastaDatabase.SetValueFromString(fastaFile);
            // The node looks for the console program in this executable's own folder.
            node.PreviewDirectory.Value = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            return node;
        }

        /// <summary>
        /// The spectra of an MGF file. MSLEVEL (default 2) gives the MS order, the sign of CHARGE
        /// the polarity, RTINSECONDS the retention time.
        /// </summary>
        public static List<MassSpectrum> ReadMgf(string path)
        {
            var spectra = new List<MassSpectrum>();
            MassSpectrum spectrum = null;
            // Lines are trimmed, and blank lines and '#' comment lines are dropped before parsing.
            foreach (var line in File.ReadLines(path).Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
            {
                if (line == "BEGIN IONS")
                {
                    // Ms2 holds unless an MSLEVEL line in the block overrides it.
                    spectrum = new MassSpectrum();
                    spectrum.ScanEvent.MSOrder = MSOrderType.Ms2;
                    // The spectrum is added at BEGIN IONS, so a block without END IONS is still
                    // returned.
                    spectra.Add(spectrum);
                }
                else if (line == "END IONS")
                    spectrum = null;
                else if (line.StartsWith("RTINSECONDS="))
                    spectrum.Header.RetentionTimes.Add(ParseNumber(line.Substring(12)) / 60);
                else if (line.StartsWith("PEPMASS="))
                    spectrum.Precursor.MonoisotopicPeakCentroids.Add(new MassCentroid(ParseNumber(line.Substring(8).Split(' ')[0]), 0));
                else if (line.StartsWith("CHARGE="))
                {
                    // The trailing sign is cut before parsing, e.g. "CHARGE=3-" gives charge 3,
                    // and the next line makes it negative. A line with no sign counts as positive.
                    spectrum.Precursor.Charge = int.Parse(line.Substring(7).TrimEnd('+', '-'), CultureInfo.InvariantCulture);
                    spectrum.ScanEvent.Polarity = line.EndsWith("-") ? PolarityType.Negative : PolarityType.Positive;
                }
                else if (line.StartsWith("MSLEVEL="))
                    spectrum.ScanEvent.MSOrder = (MSOrderType)int.Parse(line.Substring(8), CultureInfo.InvariantCulture);
                else if (spectrum != null && char.IsDigit(line[0]))
                {
                    // Only lines starting with a digit inside an open block count as peaks: the
                    // first field is the mass, the second the intensity. Keywords not handled
                    // above, such as TITLE=, fall through and are ignored.
                    var peak = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                    spectrum.PeakCentroids.Add(new MassCentroid(ParseNumber(peak[0]), ParseNumber(peak[1])));
                }
            }
            return spectra;
        }

        /// <summary>
        /// Invariant culture, so '.' is the decimal mark whatever the system locale. RTINSECONDS
        /// goes through here too, so 90 becomes 1.5 minutes after the division by 60.
        /// </summary>
        private static double ParseNumber(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        private static int Validator()
        {
            var validator = new ByonicPsmValidatorNode();
            var parent = new PreviewNode();
            // Prints the result types and whether Sender is the very parent object passed in
            // below, compared by reference.
            validator.ProcessingFinished += (node, results) =>
                Console.WriteLine(node.GetType().Name + " finished: results " + string.Join(", ", results.ResultTypes) +
                                  "; sender " + results.Sender.GetType().Name + (results.Sender == parent ? " (the parent node)" : ""));
            // The parent is a fresh PreviewNode that never ran; only the PSM result type is
            // announced.
            validator.OnParentNodeFinished(parent, new SingleResultsArguments(new[] { WellKnownDataTypes.Psms }, parent));
            return 0;
        }

        private static int Editor(string guid, string value)
        {
            // The GUID is compared as text, ignoring case, so its format must match the
            // attribute's Id. Types without the attribute give null through ?. and never match.
            var extensionType = typeof(PreviewNode).Assembly.GetTypes()
                .FirstOrDefault(t => string.Equals(t.GetCustomAttribute<ApplicationExtensionAttribute>()?.Id, guid, StringComparison.OrdinalIgnoreCase));
            if (extensionType == null)
            {
                Console.Error.WriteLine("No editor extension " + guid);
                return 1;
            }
            // The returned object is printed through its string form.
            Console.WriteLine(EditParameter(extensionType, value));
            return 0;
        }

        /// <summary>
        /// Opens the editor of the extension for a parameter holding value, as the workflow editor
        /// does, and returns the value it gives back.
        /// </summary>
        public static object EditParameter(Type extensionType, string value)
        {
            // The extension needs a parameterless constructor and must implement
            // IParameterEditorExtension, or the cast throws.
            var extension = (IParameterEditorExtension)Activator.CreateInstance(extensionType);
            var parameter = new MultilineStringParameter { Value = value };
            var editor = (UITypeEditor)extension.GetEditor(parameter, null, MakeHostData());
            // One object serves as both context and service provider. Its GetService hands itself
            // back as the editor service, so the editor's dialogs open modally through ShowDialog.
            var site = new WorkflowEditorSite(parameter);
            return editor.EditValue(site, site, value);
        }

        /// <summary>
        /// The host's modifications (one of them inactive) and glycan databases.
        /// </summary>
        public static ICommonProvider MakeHostData()
        {
            var commonProvider = new CommonProvider();
            // Deamidated is the one modification marked inactive. Acetyl's target text is a single
            // '\0' character, so it gets one target with that code.
            commonProvider.ServerDomainObjectCollectionHolder.SetData("CommonDataNames/AAModification", new[]
            {
                Modification("Carbamidomethyl", 57.021464, true, AminoAcidModificationPositionType.Anywhere, "C"),
                Modification("Oxidation", 15.994915, true, AminoAcidModificationPositionType.Anywhere, "M"),
                Modification("Phospho", 79.966331, true, AminoAcidModificationPositionType.Anywhere, "STY"),
                Modification("Acetyl", 42.010565, true, AminoAcidModificationPositionType.ProtNTerm, "\0"),
                Modification("Deamidated", 0.984016, false, AminoAcidModificationPositionType.Anywhere, "NQ"),
            });
            // The glycan databases are passed as plain names under the host's glycan database key.
            commonProvider.ServerDomainObjectCollectionHolder.SetData(GlobalConstants.ByonicGlycanDatabases, new[] { "N-glycan 57 human plasma", "O-glycan 6 most common" });
            return commonProvider;
        }

        private static AminoAcidModificationDO Modification(string name, double deltaMass, bool isActive, AminoAcidModificationPositionType positionType, string targets)
        {
            var modification = new AminoAcidModificationDO { Name = name, DeltaMonoisotopicMass = deltaMass, IsActive = isActive, PositionType = positionType };
            // Each character of targets becomes one SiteGroup target, e.g. "STY" gives S, T and Y.
            foreach (var target in targets)
                modification.ModificationTargets.Add(new AminoAcidModificationTarget
                {
                    AminoAcid = new AminoAcid { OneLetterCode = target },
                    Classification = AminoAcidModificationClassificationType.SiteGroup,
                });
            return modification;
        }
    }
}
