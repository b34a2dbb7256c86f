/*
 * Runs an external console search tool as a processing node. Each batch of incoming spectra is
 * filtered to positive-polarity MSn scans and appended to one MGF file in a working directory,
 * which is created on first use. Once all spectra have arrived, the node writes a properties-style
 * parameter file, runs the executable on it and relays its tagged console output as progress,
 * warnings, errors and messages. After a zero exit code it copies a recalibrated spectrum file,
 * puts shortcuts to the HTML reports beside the result file and builds a suggested follow-up
 * workflow from a template. The working directory, spectrum count, FASTA copy path and a
 * progress-phase flag are instance state shared across these calls.
 */
using System.Reflection;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Microsoft.Win32;
using Thermo.Magellan.BL.DomainObjects;
using Thermo.Magellan.BL.Processing.Interfaces;
using Thermo.Magellan.Core.Exceptions;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.PeptideIdentificationNodes;
using Thermo.Magellan.Processing.Parameters;
using Thermo.Magellan.Processing.Parameters.Attributes;
using Thermo.Magellan.Processing.Workflows;
using Thermo.Magellan.Utilities;
using ConnectionPointDataContractAttribute = Thermo.Magellan.BL.Processing.Interfaces.ConnectionPointDataContractAttribute;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Thermo.Magellan.Proteomics;
using Thermo.Magellan.Processing.Workflows.ProcessingNodeScores;


namespace LantaRa.Nodes
{
    /// <summary>
    /// Registers the node with the host under a fixed GUID and declares its data contract: MSn
    /// spectra come in, and PSMs (marked as scored with a native score) and proteins go out on the
    /// same outgoing connection point.
    /// </summary>
    [ProcessingNode("11438653-8001-4779-8B39-6041E09053BE", Category = "Sequence Database Search", DisplayName = "JALVEVO-Preview", MainVersion = 1,
        MinorVersion = 0, Description = "Run Preview.", Visible = true)]
    [ProcessingNodeAppearance(BackgroundColor = "White", ImageSmallSource = "jalvevo-logo-transparent-16x16.png", ImageLargeSource = "jalvevo-logo-transparent-32x32.png")]
    [LegalInformation(LegalNotice = "Copyright © 2011-2022 LantaRa Inc.\r\nJALVEVO-Preview node version 1.0.414", LicenseText = "Please see the end user software license agreement at http://www.vendor.example/products/license-byonic-preview/", LicenseType = StandardLicenseTypes.Commercial)]
    [PublisherInformation(Publisher = "LantaRa Inc.")]
    [ConnectionPointDataContract("IncomingSpectra", "http://thermo.magellan.com/owl/DataTypes/MSnSpectra")]
    [ConnectionPointDataContract("OutgoingIdentifications", "http://thermo.magellan.com/owl/DataTypes/Psms", DataTypeAttributes = new string[] { "http://thermo.magellan.com/owl/DataTypes/ScoredWithNativeScore" })]
    [ConnectionPointDataContract("OutgoingIdentifications", "http://thermo.magellan.com/owl/DataTypes/Proteins")]
    public class PreviewNode : PeptideAndProteinIdentificationNode
    {
        // For ProteomeDiscoverer.
        private const string PreviewConsoleExeSubKeyString = "SOFTWARE\\LantaRa\\JalveVo-Preview";
        // Value name read under the registry subkey above; its data is an install folder, to which
        // a "Preview" subfolder and the executable name are appended.
        private const string PreviewConsoleExeSubKeyValueNameString = "INSTALLFOLDER";
        // Last fallback location, probed only after both registry views and PreviewLocation64
        // fail.
        private const string PreviewLocation32 = "C:/Program Files (x86)/LantaRa/JalveVo-Preview/Preview";
        // Probed after both registry views come up empty.
        private const string PreviewLocation64 = "C:\\Program Files\\LantaRa\\JALVEVO-Suite\\Tools\\Byonic";

        private const string PreviewConsoleExeFileName = "JalveVo-Preview-Console.exe";

        public const string ByonicWorkflowTemplateName = "JALVEVO-Byonic Template";
        // A bare file name with no directory, so File.Exists resolves it against the process's
        // current directory.
        private const string ByonicWorkflowTemplateFilename = "JALVEVO-Byonic Template.pdAnalysis";
        public const string ByonicFromPreviewWorkflowName = "JALVEVO-Byonic Search Suggested by JALVEVO-Preview";

        // Shared by both places that check for the executable: the first non-empty spectrum batch
        // and the final search step.
        private const string ErrorMessageStandaloneNotFound = "ERROR: Standalone Preview not found. Please install standalone Preview (download from http://www.vendor.example)";

        // General.
        [MultilineStringParameter(Category = "0. Help", DisplayName = "Help", Description = "Show the Getting Started Guide", DefaultValue = "Click here (on ... button) for help", FileExtension = "", FileExtensionDescription = "", IntendedPurpose = "UserDefined", EditorGuid = "3286A178-F9F9-42AD-9AE4-147114DBC29A", ValueRequired = false, Position = 2, IsHidden = false)]
        public MultilineStringParameter Help;

        // Its VirtualFileName names both the scratch copy handed to the tool and the database set
        // in the suggested follow-up workflow.
        [FastaFileParameter(Category = "1. Input Data", DisplayName = "Protein database", Description =
            "The sequence database to be searched.\n\nIf you do not find your desired database, close this workflow and go to Administration->Maintain FASTA Files to edit your databases.",
            IntendedPurpose = "SequenceDatabase", ValueRequired = true, Position = 11)]
        public FastaFileParameter FastaDatabase;

        // Each static-modification selection is paired with a free-text custom field.
        // CreatePreviewParameterSet sends the selected string verbatim unless it equals "Custom";
        // in that case it sends the custom field's text instead.
        [StringSelectionParameter(Category = "2. Static Modifications", DisplayName = "Cysteine", Description = "In default mode (unknown), Preview will test for common cysteine modifications (0, 46, 57, 58, and 71).", ValueRequired = true, Position = 21,
            SelectionValues = new[] {
                "(unknown)",
                "+0.0 (no modification)",
                "+57.021464 (carbamidomethylation)",
                "+58.005479 (carboxymethylation)",
                "+45.987721 (beta-methylthiolation)",
                "+71.037114 (propionamide)",
                "Custom"
            }, DefaultValue = "(unknown)", Sorted = false)]
        public SimpleSelectionParameter<string> CysteineModificationMass;

        // Read only when the selection above is exactly "Custom"; text typed here is ignored
        // otherwise.
        [StringParameter(Category = "2. Static Modifications", DisplayName = "Cysteine (custom)", Description =
            "Enabled only if the \"Cysteine\" parameter above is set to \"Custom.\"\n\nType in cysteine modification mass.",
            ValueRequired = false, IsAdvanced = true, DefaultValue = "", Position = 22)]
        public StringParameter CysteineModificationMassCustom;

        // Not required and declares no default value, unlike the cysteine selection.
        [StringSelectionParameter(Category = "2. Static Modifications", DisplayName = "Lysine", Description = "", ValueRequired = false, Position = 23,
            SelectionValues = new[] {
                "+6.020129 (SILAC)",
                "+8.014199 (SILAC)",
                "+144.102063 (iTRAQ4plex)",
                "+304.205360 (iTRAQ8plex)",
                "+224.152478 (TMT)",
                "+225.155833 (TMT2plex)",
                "+229.162932 (TMT6plex)",
                "+42.010565 (Acetylation)",
                "Custom"
            }, Sorted = false)]
        public SimpleSelectionParameter<string> LysineModificationMass;

        [StringParameter(Category = "2. Static Modifications", DisplayName = "Lysine (custom)", Description =
            "Enabled only if the \"Lysine\" parameter above is set to \"Custom.\"\n\nType in lysine modification mass.",
            ValueRequired = false, IsAdvanced = true, DefaultValue = "", Position = 24)]
        public StringParameter LysineModificationMassCustom;

        [StringSelectionParameter(Category = "2. Static Modifications", DisplayName = "Arginine", Description = "", ValueRequired = false, Position = 25,
            SelectionValues = new[] {
                "+10.008269 (SILAC)",
                "Custom"
            }, Sorted = false)]
        public SimpleSelectionParameter<string> ArginineModificationMass;

        [StringParameter(Category = "2. Static Modifications", DisplayName = "Arginine (custom)", Description =
            "Enabled only if the \"Arginine\" parameter above is set to \"Custom.\"\n\nType in arginine modification mass.",
            ValueRequired = false, IsAdvanced = true, DefaultValue = "", Position = 26)]
        public StringParameter ArginineModificationMassCustom;

        [StringSelectionParameter(Category = "2. Static Modifications", DisplayName = "N-terminal", Description = "", ValueRequired = false, Position = 27,
            SelectionValues = new[] {
                "+144.102063 (iTRAQ4plex)",
                "+304.205360 (iTRAQ8plex)",
                "+224.152478 (TMT)",
                "+225.155833 (TMT2plex)",
                "+229.162932 (TMT6plex)",
                "+42.010565 (Acetylation)",
                "Custom"
            }, Sorted = false)]
        public SimpleSelectionParameter<string> NTerminalModificationMass;

        [StringParameter(Category = "2. Static Modifications", DisplayName = "N-terminal (custom)", Description =
            "Enabled only if the \"N-terminal\" parameter above is set to \"Custom.\"\n\nType in N-terminal modification mass.",
            ValueRequired = false, IsAdvanced = true, DefaultValue = "", Position = 28)]
        public StringParameter NTerminalModificationMassCustom;

        [StringSelectionParameter(Category = "2. Static Modifications", DisplayName = "C-terminal", Description = "", ValueRequired = false, Position = 29,
            SelectionValues = new[] {
                "+2.004246 (O18 labeling)",
                "Custom"
            }, Sorted = false)]
        public SimpleSelectionParameter<string> CTerminalModificationMass;

        [StringParameter(Category = "2. Static Modifications", DisplayName = "C-terminal (custom)", Description =
            "Enabled only if the \"C-terminal\" parameter above is set to \"Custom.\"\n\nType in C-terminal modification mass.",
            ValueRequired = false, IsAdvanced = true, DefaultValue = "", Position = 30)]
        public StringParameter CTerminalModificationMassCustom;

        // Supplies the cleavage sites, the cleavage side and the specificity code for the
        // parameter file; its name also reappears in the suggested workflow's enzyme string.
        [EnzymeParameter(Category = "3. Search Options", DisplayName = "Enzyme (for initial search)", Description =
            "Semi(C-Term) means cleavage is C-Term specific and N-Term ragged.\n" +
            "Semi(N-Term) means cleavage is N-Term specific and C-Term ragged.\n\n" +
            "If you do not find your desired enzyme (OR THE ENZYME DOES NOT OFFER THE DESIRED " +
            "CLEAVAGE SPECIFICITY AS AN OPTION), close this workflow and go to Administration->Maintain Cleavage Reagents to edit your enzymes.",
            IntendedPurpose = "CleavageReagent", ValueRequired = true, DefaultValue = "Trypsin (Full)", Position = 31)]
        public EnzymeParameter Enzyme;

        // This and the other two checkboxes are written to the parameter file as the integer that
        // MiscUtils.ConvertToInt returns, not as "true"/"false" text.
        [BooleanParameter(Category = "3. Search Options", DisplayName = "Wildcard search", Description =
            "Searches for any mass delta on any residue between -50 and +120 (at most one per peptide).",
            ValueRequired = true, DefaultValue = "false", Position = 32)]
        public BooleanParameter WildcardCheckbox;

        [BooleanParameter(Category = "3. Search Options", DisplayName = "Phospho enriched", Description =
            "Searches for phosphorylation in the initial search.",
            ValueRequired = true, DefaultValue = "false", Position = 33)]
        public BooleanParameter PhosphoSearch;

        [BooleanParameter(Category = "3. Search Options", DisplayName = "Try all charge assignments", Description =
            "By default, Preview considers only the precursor charge assignments in the spectral " +
            "input, but selecting this option will force Preview to consider z = +1, +2, +3 for each " +
            "CID/HCD spectrum, and +2, +3, +4 for each ETD spectrum. This may give better results for " +
            "lower resolution ion-trap precursor scans.",
            ValueRequired = true, DefaultValue = "false", Position = 34)]
        public BooleanParameter AllChargeCheckbox;

        // Converted to an integer by MiscUtils.ConvertToInt before it is written; the display text
        // itself is never sent.
        [StringSelectionParameter(Category = "3. Search Options", DisplayName = "Fragmentation type", Description = "Choose between CID / HCD (b and y ions) or ETD / ECD (c and z ions).", ValueRequired = true, Position = 35,
            SelectionValues = new[] {"CID / HCD", "ETD / ECD"}, DefaultValue = "CID / HCD", Sorted = false)]
        public SimpleSelectionParameter<string> FragType;

        // After every successful run the node tries to copy a ".recal.mgf" result; when the tool
        // produced none, that copy step finds nothing and silently does nothing.
        [StringSelectionParameter(Category = "3. Search Options", DisplayName = "Recalibrate masses", Description =
            "Preview optionally creates a new MS/MS data file with recalibrated (1) precursors only, (2) " +
            "fragments only, or (3) both precursors and fragments. The original file is not altered.", ValueRequired = true, Position = 36,
            SelectionValues = new[] {"None", "Fragments", "Precursor", "Fragment & Precursor"}, DefaultValue = "Fragment & Precursor", Sorted = false)]
        public SimpleSelectionParameter<string> RecalSpectra;

        // When non-blank, this is the only location tried. A miss here makes the lookup return
        // null without falling back to the registry or the fixed folders.
        [StringParameter(Category = "1. Configuration", DisplayName = "Preview Directory", Description =
            "You may specify a custom folder name here indicating where JalveVo-Preview-Console.exe (standalone Preview) is located, " +
            "but this is rarely necessary. Usually, this parameter should be left blank, in which case Proteome Discoverer tries " +
            "to locate standalone Preview automatically as follows: (1) Look in the Windows registry (2) C:\\Program Files\\LantaRa\\JALVEVO-Suite\\Tools\\Byonic",
            ValueRequired = false, DefaultValue = "", IsHidden = true, IsConfig = true, Position = 70)]
        public StringParameter PreviewDirectory;

        // GetWorkingDirectory passes this value plus 3 to MiscUtils.GetUnusedWorkingDirectory, so
        // the default of 12 is passed as 15.
        [IntegerParameter(Category = "1. Configuration", DisplayName = "Number of characters from .msf file name to use in Preview result folder name", Description =
            "A new folder is created (adjacent to the .msf file) to store standalone Preview results (e.g., the .html).",
            ValueRequired = true, DefaultValue = "12", IsHidden = true, IsConfig = true, MinimumValue = "1", Position = 71)]
        public IntegerParameter NumCharsToUseInResultFolderName;

        // Reported on PSMs with higher values ranked better and shown with two decimals.
        [Score("http://thermo.magellan.com/owl/DataTypes/Psms", true, ScoreCategoryType.HigherIsBetter,
            DisplayName = "|Log Prob|",
            Description = "Absolute value of the log probability (base 10)",
            FormatString = "F2",
            Guid = "37C4F788-6D0A-4A43-9CD7-47E941FE62D9")]
        public Score AbsLogProbability;

        // Cached by GetWorkingDirectory on first use. Every path the node builds (MGF, parameter
        // file, result lookups) derives from it, so it must stay fixed for the node's lifetime.
        private string _workingDirectory = null;
        // Set in CreatePreviewParameterSet and deleted in the finally block after the run, whether
        // the run succeeded or threw.
        private string _originalFastaFilePath; // Use a unique name so that Byonic search can use the same database if the user isn't replacing .fasta file each time.

        // Running total across all batches. It numbers each MGF entry starting from 1, and zero
        // means no spectrum has been kept yet.
        private int _spectraCount = 0;

        // Written by the output handler on the process's event thread when a progress title
        // arrives, and read there when a percentage arrives, to choose which half of the progress
        // bar applies.
        private bool _runningModificationSearch = false;

        // Called once per batch of upstream spectra. An empty batch after filtering returns before
        // any state changes. Before the first spectrum is written, the executable is located with
        // verbose logging, so a missing install fails the job early and the log lists every path
        // that was tried.
        protected override void OnSpectraSentForSearch(IProcessingNode sender, MassSpectrumCollection spectraSent)
        {
            var filter = new SpectrumFilter();
            // The "IsNot Ms" condition keeps MS2 and higher orders; the polarity filter keeps
            // positive scans only.
            filter.SetMSOrderFilter(EqualityConditionOperator.IsNot, new MSOrderType[] { MSOrderType.Ms });
            filter.SetPolarityFilter(EqualityConditionOperator.Is, new PolarityType[] { PolarityType.Positive });
            MassSpectrumCollection filteredSpectra = filter.FilterSpectra(spectraSent);
            if (filteredSpectra.Count == 0)
                return;
            if (_spectraCount == 0)
            {
                if( GetPreviewConsoleExeFilePath(verbose: true) == null )
                {
                    // Diagnostics.
                    var myAssembly = Assembly.GetExecutingAssembly();
                    // Logs this assembly's location and product version so that the failure report
                    // shows which node DLL was loaded.
                    var fileVersionInfo = FileVersionInfo.GetVersionInfo(myAssembly.Location);
                    WriteLogMessage(MessageLevel.Info, "Preview node DLL: " + myAssembly.Location + ", " + fileVersionInfo.ProductVersion);
                    
                    SendAndLogErrorMessage(ErrorMessageStandaloneNotFound, true);
                    throw new MagellanProcessingException(ErrorMessageStandaloneNotFound);
                }
            }

            // Opened in append mode so every batch adds to the same MGF file. The running counter
            // keeps entry titles unique across batches: a second batch of 3 after a first batch of
            // 5 is numbered 6, 7 and 8.
            using (var output = new StreamWriter(GetMgfFilePath(), true))
            {
                foreach (var spectrum in filteredSpectra)
                {
                    _spectraCount++;
                    MiscUtils.WriteSpectrumInMGFFormat(output, spectrum, _spectraCount.ToString(CultureInfo.InvariantCulture));
                }
            }
        }

        // Builds the tool's input. It copies the selected FASTA into the workflow scratch folder,
        // collects the search settings as key-value pairs and writes them to the .prv file that is
        // later passed to the tool as its first argument.
        private void CreatePreviewParameterSet(string suggestedWorkflowFilename)
        {
            // Get the FASTA file contents given the name and location chosen by the user.
            _originalFastaFilePath = Path.Combine(ServerConfiguration.WorkFlowScratchDirectory, FastaDatabase.Value.VirtualFileName); // Use a unique name so that Byonic search can use the same database if the user isn't replacing .fasta file each time.
            // Times the FASTA extraction so its duration appears in the log.
            Stopwatch watch = Stopwatch.StartNew();
            ProcessingServices.FastaFileService.CreateOriginalFastaFile(FastaDatabase.Value, _originalFastaFilePath, true);
            WriteLogMessage(MessageLevel.Info, "CreateOriginalFastaFile() took {0}.", StringHelper.GetDisplayString(watch.Elapsed));

            var previewParameterSet = new PreviewParameterSet();

            // Static modifications.
            previewParameterSet.Set("CysMod", CysteineModificationMass.Value != "Custom" ? CysteineModificationMass.Value : CysteineModificationMassCustom.Value);
            // Same "Custom" substitution as cysteine. When a non-required selection has no value,
            // whatever its Value holds is written unchanged.
            previewParameterSet.Set("LysMod", LysineModificationMass.Value != "Custom" ? LysineModificationMass.Value : LysineModificationMassCustom.Value);
            previewParameterSet.Set("ArgMod", ArginineModificationMass.Value != "Custom" ? ArginineModificationMass.Value : ArginineModificationMassCustom.Value);
            previewParameterSet.Set("NTermMod", NTerminalModificationMass.Value != "Custom" ? NTerminalModificationMass.Value : NTerminalModificationMassCustom.Value);
            previewParameterSet.Set("CTermMod", CTerminalModificationMass.Value != "Custom" ? CTerminalModificationMass.Value : CTerminalModificationMassCustom.Value);

            // Search parameters.
            previewParameterSet.Set("DigestLetters", Enzyme.Enzyme.CleavageSites);
            // An enzyme whose Offset is 1 maps to "0"; any other offset, including 0, maps to "1".
            previewParameterSet.Set("digest_side", Enzyme.Enzyme.Offset == 1 ? "0" : "1"); // 0 for C-term, 1 for N-term specificity.
            // Numbers are formatted with the invariant culture, so the file reads the same
            // whatever the server's locale.
            previewParameterSet.Set("DigestType", GetDigestType(Enzyme.CleavageSpecificity).ToString(CultureInfo.InvariantCulture));
            previewParameterSet.Set("AllCharges", MiscUtils.ConvertToInt(AllChargeCheckbox).ToString(CultureInfo.InvariantCulture));
            previewParameterSet.Set("phospho_search", MiscUtils.ConvertToInt(PhosphoSearch).ToString(CultureInfo.InvariantCulture));
            previewParameterSet.Set("Wildcard", MiscUtils.ConvertToInt(WildcardCheckbox).ToString(CultureInfo.InvariantCulture));
            previewParameterSet.Set("FragType", MiscUtils.ConvertToInt(FragType).ToString(CultureInfo.InvariantCulture));
            previewParameterSet.Set("RecalibrateType", MiscUtils.ConvertToInt(RecalSpectra).ToString(CultureInfo.InvariantCulture));

            // Input (.mgf) and output folder.
            previewParameterSet.Set("SpectraFiles", GetMgfFilePath());
            previewParameterSet.Set("DatabaseFiles", _originalFastaFilePath);
            // The tool creates its own subfolder here; the result lookups later take the first
            // subdirectory they find.
            previewParameterSet.Set("OutputFolder", GetWorkingDirectory());

            previewParameterSet.Set("ProteomeDiscovererVersion", "2.0");
            previewParameterSet.Set("ProteomeDiscovererSuggestedByonicWorkflow", suggestedWorkflowFilename); // Only used to inform the user of the file name when Preview was run, but the file won't be created until later.

            previewParameterSet.WriteToJavaStylePropertiesFile(GetPreviewparmsFilePath());
        }

        // Maps the host's cleavage specificity to the tool's 0–4 code. For example, SemiN gives 3,
        // Specific and Hemi both give 2, Full and None both give 0, and any value not listed falls
        // through to 2.
        int GetDigestType(CleavageSpecificity cleavageSpecificity)
        {
            // 0 for full without Armor, 1 for semi-C Term, 2 for Full, 3 for semi-N-Term, 4 for non-specific.
            switch (cleavageSpecificity)
            {
                case CleavageSpecificity.Full:
                case CleavageSpecificity.None:
                    return 0;
                case CleavageSpecificity.SemiC:
                    return 1;
                case CleavageSpecificity.Specific:
                case CleavageSpecificity.Hemi:
                    return 2;
                case CleavageSpecificity.SemiN:
                    return 3;
                case CleavageSpecificity.Unspecific:
                    return 4;
            }
            return 2;
        }

        // Asks MiscUtils.GetUnusedFilePath for a path built from the workflow's result file base
        // plus the given extension. It is used both for shortcuts and for copied files.
        private string GetUnusedPDResultFilePath(string extension)
        {
            return MiscUtils.GetUnusedFilePath(MiscUtils.GetPDResultFileBase(WorkflowID, ProcessingServices), extension);
        }

        // Creates and caches the working directory on first call, and every path helper goes
        // through it. A null from MiscUtils aborts the job with a logged error rather than letting
        // later path combinations fail. Directory.CreateDirectory does nothing if the folder
        // already exists.
        private string GetWorkingDirectory()
        {
            if (_workingDirectory == null)
            {
                // Get root,  e.g., Psms.F1.StepN.prv[17].$41Z2_CYCLIC_119931cf4d6a41b4806bf1ba8abecfd8.
                _workingDirectory = MiscUtils.GetUnusedWorkingDirectory(WorkflowID, ProcessingServices,
                                                                             ".prv[" + ProcessingNodeInfo.ProcessingNodeNumber.ToString(CultureInfo.InvariantCulture) + "]",
                                                                             NumCharsToUseInResultFolderName.Value + 3);
                if (_workingDirectory == null)
                {
                    SendAndLogErrorMessage("ERROR: Cannot create working directory for Preview to use.", true);
                    throw new MagellanProcessingException("ERROR: Cannot create working directory for Preview to use.");
                }
                Directory.CreateDirectory(_workingDirectory);
            }
            return _workingDirectory;
        }

        // Returns the first subdirectory of the working directory, or "" when the tool created
        // none, so callers treat "" as "no results".
        private string GetPreviewResultDirectory()
        {
            string[] previewSubExecutionDirectories = Directory.GetDirectories(GetWorkingDirectory());
            if (previewSubExecutionDirectories.Length == 0)
                return "";

            return previewSubExecutionDirectories[0]; // there should be only one folder created for psms/proteins
        }

        private string GetPreviewResultFilePath(string extension)
        {
            string previewExecutionResultDirectory = GetPreviewResultDirectory();
            if (string.IsNullOrEmpty(previewExecutionResultDirectory))
                return "";

            // Searches recursively for names ending in the extension; for example, "_summary.html"
            // becomes the pattern "*_summary.html". The first match is returned.
            string[] matchingFiles = Directory.GetFiles(previewExecutionResultDirectory,
                                                          "*" + extension,
                                                          SearchOption.AllDirectories);
            if (matchingFiles.Length == 0)
                return "";

            return matchingFiles[0]; // there should be only one file with this file extension.
        }

        private string GetMgfFilePath()
        {
            return Path.Combine(GetWorkingDirectory(), MiscUtils.GetShortenedPDResultFileNameWithoutExtension(WorkflowID, ProcessingServices) + ".mgf");
        }

        private string GetPreviewparmsFilePath()
        {
            return Path.Combine(GetWorkingDirectory(), MiscUtils.GetShortenedPDResultFileNameWithoutExtension(WorkflowID, ProcessingServices) + ".prv");
        }

        // Search order: the configured directory (trimmed, then as typed), then the install folder
        // from the 64-bit registry view, then the 32-bit view, then PreviewLocation64, then
        // PreviewLocation32. Returns null when none holds the executable. With verbose set, each
        // miss is logged.
        private string GetPreviewConsoleExeFilePath(bool verbose = false)
        {
            if (!String.IsNullOrEmpty(PreviewDirectory.Value)) // if the directory is specified in parameter, use it.  Otherwise, use whatever we find in the Registry.
            {
                // Trying the trimmed value first handles text typed with surrounding spaces: "
                // D:\Tools " is tried as D:\Tools before the untrimmed form.
                string pathWithoutTrailingSpace = Path.Combine(PreviewDirectory.Value.Trim(), PreviewConsoleExeFileName);
                if (File.Exists(pathWithoutTrailingSpace)) // if the directory is specified in parameter, use it.  Otherwise, use whatever we find in the Registry.
                    return pathWithoutTrailingSpace;

                if (verbose)
                    WriteLogMessage(MessageLevel.Info, StringUtils.SurroundWithDoubleQuotes(pathWithoutTrailingSpace) + " not found.");

                string pathWithTrailingSpace = Path.Combine(PreviewDirectory.Value, PreviewConsoleExeFileName);
                if (File.Exists(pathWithTrailingSpace)) // if the directory is specified in parameter, use it.  Otherwise, use whatever we find in the Registry.
                    return pathWithTrailingSpace;

                if (verbose)
                    WriteLogMessage(MessageLevel.Info, StringUtils.SurroundWithDoubleQuotes(pathWithTrailingSpace) + " not found.");

                // A configured directory that misses ends the search here; the registry and fixed
                // locations are not consulted.
                return null;
            }

            string exePath64 = GetPreviewConsoleExeFilePathFromRegistry(RegistryView.Registry64, verbose);
            if (exePath64 != null)
                return exePath64;

            string exePath32 = GetPreviewConsoleExeFilePathFromRegistry(RegistryView.Registry32, verbose);
            if (exePath32 != null)
                return exePath32;

            string defaultPath64 = Path.Combine(PreviewLocation64, PreviewConsoleExeFileName);
            if (File.Exists(defaultPath64))
                return defaultPath64;

            if (verbose)
                WriteLogMessage(MessageLevel.Info, StringUtils.SurroundWithDoubleQuotes(defaultPath64) + " not found.");

            string defaultPath32 = Path.Combine(PreviewLocation32, PreviewConsoleExeFileName);
            if (File.Exists(defaultPath32))
                return defaultPath32;

            if (verbose)
                WriteLogMessage(MessageLevel.Info, StringUtils.SurroundWithDoubleQuotes(defaultPath32) + " not found.");

            return null;
        }

        // Reads the install folder from HKLM under the given registry view, then appends the
        // "Preview" subfolder and the executable name. Returns null when the value is missing or
        // the file is not there.
        private string GetPreviewConsoleExeFilePathFromRegistry(RegistryView registryView, bool verbose = false)
        {
            // Look in the Registry.
            var installFolder = SystemUtils.GetRegistryKeyValue(registryView, RegistryHive.LocalMachine, PreviewConsoleExeSubKeyString, PreviewConsoleExeSubKeyValueNameString);
            if (installFolder != null)
            {
                string exePath = Path.Combine(Path.Combine(installFolder, "Preview"), PreviewConsoleExeFileName); // Third folder ("Preview") is where .EXE lives.
                if (File.Exists(exePath))
                    return exePath;

                if (verbose)
                    WriteLogMessage(MessageLevel.Info, "[From registry value]" + StringUtils.SurroundWithDoubleQuotes(exePath) + " not found.");
            }
            return null;
        }

        /// <summary>
        /// Create a shortcut next to the .pdResult file.
        /// </summary>
        /// <returns>Path to the shortcut file that was created (if any).</returns>
        private string CreateShortcutNextToMsf(string extension)
        {
            // Returns "" and creates nothing when the tool produced no file with this suffix.
            // Otherwise the shortcut is named with the suffix plus ".lnk" (for example
            // "_summary.html.lnk") on an unused path beside the result file.
            string previewExecutionResultFilePath = GetPreviewResultFilePath(extension);
            if (string.IsNullOrEmpty(previewExecutionResultFilePath))
                return "";
            string shortcutFilePath = GetUnusedPDResultFilePath(extension + ".lnk");
            // The .lnk file is written through the Windows Script Host COM object; the shortcut
            // exists on disk only after Save.
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutFilePath);
            link.TargetPath = previewExecutionResultFilePath;
            link.Save();
            return shortcutFilePath;
        }

        // Copies the tool's result file with this suffix to an unused path beside the result file.
        // When either path is empty, it copies nothing and returns "". Otherwise it returns the
        // source path inside the working directory.
        private string CopyFileNextToMsf(string extension)
        {
            string previewExecutionResultFilePath = GetPreviewResultFilePath(extension);
            string copiedFilePath = GetUnusedPDResultFilePath(extension);
            if (string.IsNullOrEmpty(previewExecutionResultFilePath) || string.IsNullOrEmpty(copiedFilePath))
                return "";
            File.Copy(previewExecutionResultFilePath, copiedFilePath);
            return previewExecutionResultFilePath;
        }

        // Puts a shortcut to the result file in the working directory. Its name is the result
        // base's file name, an underscore and the suffix, so base "Study1" with "_summary.html"
        // gives "Study1__summary.html.lnk".
        private void CreateShortcutInWorkingDirectory(string extension)
        {
            string previewExecutionResultFilePath = GetPreviewResultFilePath(extension);
            if (string.IsNullOrEmpty(previewExecutionResultFilePath))
                return;
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            string shortcutFilePath = Path.Combine(GetWorkingDirectory(),
                                                   Path.GetFileName(MiscUtils.GetPDResultFileBase(WorkflowID, ProcessingServices)) + "_" + extension + ".lnk");
            IWshRuntimeLibrary.IWshShortcut link = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(shortcutFilePath);
            link.TargetPath = previewExecutionResultFilePath;
            link.Save();
        }


        /// <summary>
        /// Note:  This is an event handler called by a separate thread of execution from the current job thread.
        /// Think of it as a message pump.
        /// It is necessary to read standard output/error in a buffered manner to prevent a deadlock.
        /// Note that Preview only writes to the "StandardOutput" stream and never reads from "StandardInput" stream.
        /// </summary>
        /// <param name="sendingProcess"></param>
        /// <param name="line"></param>
        private void PreviewVersionOutputHandler(object sendingProcess, DataReceivedEventArgs line)
        {
            // Blank lines are dropped. Every other line of the --version run goes to the log only,
            // never to the user's message stream.
            if (string.IsNullOrEmpty(line.Data))
                return;
            string data = line.Data.Trim();
            WriteLogMessage(MessageLevel.Info, data);
        }

        // Dispatches each console line by its tag: progress percentages, warnings, errors and
        // progress titles, then a success marker, and otherwise the raw line as a plain message.
        // It runs on the process's output thread and shares _runningModificationSearch between its
        // branches.
        private void PreviewConsoleOutputHandler(object sendingProcess, DataReceivedEventArgs line)
        {
            if (string.IsNullOrEmpty(line.Data))
                return;
            string data = line.Data.Trim();
            // The line is rewritten by StringUtils before tag matching, so the checks below see
            // the rewritten text.
            data = StringUtils.AddSupplementaryInstructionsIfNoValidLicense(data, "Preview");
            string unmatchedData;
            // StripTagFromBeginningAndEnd returns null when the tag does not wrap the line, so the
            // chain tries each tag in turn and the first match wins.
            if ((unmatchedData = StringUtils.StripTagFromBeginningAndEnd(data, "ProgressPercent")) != null)
            {
                int progress;
                // A non-numeric percentage is dropped instead of being reported.
                if (!int.TryParse(unmatchedData, out progress))
                    return;

                // The tool's 0–100 range is folded into one half of the bar: the initial search
                // covers 0–50 and the modification search 50–100. For example, 60 during the
                // modification search gives 30 + 50 = 80, reported as 0.8. Integer division turns
                // 75 into 37.
                int progressPercent = progress / 2;
                if (_runningModificationSearch)
                    progressPercent += 50;

                ReportSingleStepProgress(progressPercent / 100.0, "Progress");
                ReportTotalProgress(progressPercent / 100.0);
            }
            else if ((unmatchedData = StringUtils.StripTagFromBeginningAndEnd(data, "Warning")) != null)
            {
                SendAndLogWarningMessage("WARNING: " + unmatchedData, true);
            }
            else if ((unmatchedData = StringUtils.StripTagFromBeginningAndEnd(data, "Error")) != null)
            {
                SendAndLogErrorMessage("ERROR: " + unmatchedData, true);
            }
            else if ((unmatchedData = StringUtils.StripTagFromBeginningAndEnd(data, "ProgressTitle")) != null)
            {
                // Any title that does not start with this phrase switches back to the first half,
                // so each new title resets the offset.
                _runningModificationSearch = unmatchedData.ToLower().StartsWith("running modification search");
                SendAndLogMessage("Progress: " + unmatchedData, true);
            }
            else if (data.ToLower() == "<preview_run_status>success</preview_run_status>")
            {
                // Matched case-insensitively against the whole trimmed line.
                SendAndLogMessage("Search successful.", true);
            }
            else
            {
                // Untagged lines reach the user unchanged.
                SendAndLogMessage(data, true);
            }
        }

        /// <summary>
        /// Shows a hint message to the user and logs it.
        /// </summary>
        /// <param name="message"></param>
        public void DisplayHint(string message)
        {
            // Sends a hint-level message; the node uses it to point the user at the generated
            // shortcut and workflow files.
            SendAndLogHintMessage(message, true); 
            return;
        }

        // Runs the search once every batch has been written. It verifies the executable, logs its
        // --version output, refuses an empty MGF, writes the parameter file, runs the tool to
        // completion and then publishes its outputs. The suggested workflow path is reserved
        // before the run so the tool can be told the name.
        protected override void OnAllSpectraSentForSearch()
        {
            // Diagnostics.
            var myAssembly = Assembly.GetExecutingAssembly();
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(myAssembly.Location);
            WriteLogMessage(MessageLevel.Info, "Preview node DLL: " + myAssembly.Location + ", " + fileVersionInfo.ProductVersion);

            // Checked again here without verbose logging, because the batch handler only checks
            // when a batch still has spectra after filtering.
            if (GetPreviewConsoleExeFilePath() == null)
            {
                SendAndLogErrorMessage(ErrorMessageStandaloneNotFound, true);
                throw new MagellanProcessingException(ErrorMessageStandaloneNotFound);
            }
            else
            {
                WriteLogMessage(MessageLevel.Info, "Using Preview at " + GetPreviewConsoleExeFilePath());
            }

            WriteLogMessage(MessageLevel.Info, "--------------- Begin --version ---------------");
            // The version run blocks until it exits, and its output is only logged, through
            // PreviewVersionOutputHandler.
            SystemUtils.LaunchExe(GetPreviewConsoleExeFilePath(), new List<string> {"--version"}, false, PreviewVersionOutputHandler).WaitForExit();
            WriteLogMessage(MessageLevel.Info, "---------------- End --version ----------------");

            // Reached when every batch was empty after filtering, so no spectrum was written.
            if (_spectraCount == 0)
            {
                SendAndLogErrorMessage("ERROR: No spectra to search.", true);
                throw new MagellanProcessingException("ERROR: No spectra to search.");
            }

            // The timed span covers parameter writing, the run and result publishing.
            StopWatchTotalSearchTime.Start();

            // Chosen before the run because the tool receives this name in its parameter file; the
            // file itself is written later by CreateByonicWorkflow.
            string suggestedWorkflowFilename = GetUnusedPDResultFilePath(".suggestedByonicSearch.pdAnalysis");

            CreatePreviewParameterSet(suggestedWorkflowFilename);
                    
            SendAndLogMessage("Starting Preview.", true);

            Process process = null;
            try
            {
                // The tool gets the parameter file path as its first argument, and stdin is opened
                // for writing so that an abort line can be sent to it.
                process = SystemUtils.LaunchExe(GetPreviewConsoleExeFilePath(),
                                                 new List<string>
                                                     {
                                                         GetPreviewparmsFilePath(),
                                                         "--batchModeLaunch", // For now.
                                                         "--force_display_of_html"
                                                     },
                                                 true, // Write to stdin.
                                                 PreviewConsoleOutputHandler);
                while(!process.WaitForExit(1000))
                {
                    
                } 
                // The timed wait can return before the last output lines are handled; this wait
                // lets them all be relayed before the results are reported.
                process.WaitForExit();
            }
            catch (Exception)
            {
                // On any exception while the tool runs, an <ABORT/> line is written to its
                // standard input, and the exception is then rethrown so the job still fails.
                if (process != null)
                    process.StandardInput.WriteLine("<ABORT/>"); 
                SendAndLogMessage("Aborting...", true);
                throw;
            }
            finally
            {
                // Removes the scratch FASTA copy in every outcome; the path is empty only if
                // CreatePreviewParameterSet never set it.
                if (!string.IsNullOrEmpty(_originalFastaFilePath)) File.Delete(_originalFastaFilePath);
            }

            // A nonzero exit code fails the job even when the tool printed no error tag.
            if (process == null || process.ExitCode != 0)
            {
                SendAndLogErrorMessage("ERROR: Preview execution failed.", true);
                throw new MagellanProcessingException("ERROR: Preview execution failed.");
            }

            // The recalibrated spectrum file is copied, while the two HTML reports only get
            // shortcuts; each step is skipped when the tool produced no such file.
            string recalMgfFilePath = CopyFileNextToMsf(".recal.mgf");
          
            string htmlSummaryShortcutFilePath = CreateShortcutNextToMsf("_summary.html");
            CreateShortcutNextToMsf("_detail.html");

            // The hint is shown only when the summary shortcut was actually created.
            if (!string.IsNullOrEmpty(htmlSummaryShortcutFilePath))
                DisplayHint("HTML summary (left-click to select + right-click to copy) at: " + htmlSummaryShortcutFilePath);
            
            CreateByonicWorkflow(suggestedWorkflowFilename);

            StopWatchTotalSearchTime.Stop();
        }

        // Builds the suggested follow-up workflow from the tool's .byparms result. Without that
        // file nothing happens; without the template an error is reported but the job continues;
        // an existing file at the suggested path is never overwritten. The .byparms is parsed as a
        // Java properties file into a Hashtable, and two override dictionaries go to
        // PDWorkflowCreator with the template.
        private void CreateByonicWorkflow(string suggestedWorkflowFilename)
        {
            var byonicParamsPath = GetPreviewResultFilePath(".byparms");
            if (string.IsNullOrEmpty(byonicParamsPath))
                return;

            if (!File.Exists(GetByonicWorkflowTemplateFilepath()))
            {
                SendAndLogErrorMessage("ERROR: Could not find " + GetByonicWorkflowTemplateFilepath() + ". Suggested .pdAnalysis for Byonic search was not generated. Please see the installation instructions for the LantaRa nodes.", true);
            }

            if (File.Exists(GetByonicWorkflowTemplateFilepath()) && !File.Exists(suggestedWorkflowFilename))
            {
                System.Collections.Hashtable byonicParams = new System.Collections.Hashtable();
                var parser = new Kajabity.Tools.Java.JavaPropertyReader(byonicParams);
                // The stream is disposed right after parsing; only the Hashtable is used
                // afterwards.
                using (var byonicParamsStream = new FileStream(byonicParamsPath, FileMode.Open, FileAccess.Read))
                    parser.Parse(byonicParamsStream);

                PDWorkflowCreator.Create(GetByonicWorkflowTemplateFilepath(), suggestedWorkflowFilename,
                              PopulatePDByonicNodeParamsOverwrite(byonicParams),
                              PopulatePDSpectrumSelectorNodeParamsOverwrite(byonicParams),
                              null);
                DisplayHint("Suggested Byonic search (left-click to select + right-click to copy) at: " + suggestedWorkflowFilename);
            }
        }

        // Turns .byparms entries into overrides for the search node, adding each key only when its
        // source entries exist, so the template's value stays for anything the tool did not write.
        private Dictionary<string, string> PopulatePDByonicNodeParamsOverwrite(System.Collections.Hashtable byonicParams)
        {
            var overwriteParams = new Dictionary<string, string>();

            // Knowable:  
            overwriteParams.Add("FastaDatabase", FastaDatabase.Value.VirtualFileName);
            //@param digestion_term (int) p (N,C)
            //  @range             0 .. 4  // 0: full without Armor, 1: semi-C Term, 2: Full, 3: semi-N-Term, 4: non-specific
            //  @value             2       // Always expects “full” now, since it’s supposed to have removed protease-compatible MSP from the database.
            if (byonicParams.ContainsKey("DigestType"))
                overwriteParams.Add("Enzyme", Enzyme.Enzyme.Name + " (" + PDWorkflowCreator.ConvertToDigestionSpecificityStringPD2Point0(MiscUtils.ConvertToInt(byonicParams["DigestType"].ToString(), 0)) + ")");
            if (byonicParams.ContainsKey("machine_type"))
                overwriteParams.Add("MachineType", PDWorkflowCreator.ConvertToFragmentationTypeStringForByonicNode(MiscUtils.ConvertToInt(byonicParams["machine_type"].ToString(), 0)));
            // Mass tolerances need both the value and the unit entry. For example, a
            // precursor_mass_error of "10" becomes "10 " followed by the unit string that
            // PDWorkflowCreator derives from precursor_unit.
            if (byonicParams.ContainsKey("precursor_mass_error") && byonicParams.ContainsKey("precursor_unit"))
                overwriteParams.Add("PrecursorMassTolerance", byonicParams["precursor_mass_error"].ToString() + " " + PDWorkflowCreator.ConvertToPPMOrDaString(MiscUtils.ConvertToInt(byonicParams["precursor_unit"].ToString(), 0)));
            if (byonicParams.ContainsKey("fragment_mass_error") && byonicParams.ContainsKey("fragment_unit"))
                overwriteParams.Add("FragmentMassTolerance", byonicParams["fragment_mass_error"].ToString() + " " + PDWorkflowCreator.ConvertToPPMOrDaString(MiscUtils.ConvertToInt(byonicParams["fragment_unit"].ToString(), 0)));
            if (byonicParams.ContainsKey("common_max"))
                overwriteParams.Add("CommonMax", byonicParams["common_max"].ToString());

            // Multi-line modification text becomes one line: each Environment.NewLine is replaced
            // by "; ".
            if (byonicParams.ContainsKey("mod_text"))
                overwriteParams.Add("ModificationsText", byonicParams["mod_text"].ToString().Replace(Environment.NewLine, "; "));

            // Built once and reused for both the recalibration tag contents and the DoNotEdit
            // label.
            string spectraFileNames = StringUtils.ConvertListToString(GetSpectraFileNames(), ';');
            if (byonicParams.ContainsKey("recal_coeffs"))
                overwriteParams.Add("RecalCoeffs", StringUtils.SetTagContents(byonicParams["recal_coeffs"].ToString(), "MSMS_data_file", spectraFileNames));  // delimiter must match that set in Byonic node (;).  Also, Byonic node just writes out the tag contents that matches the original .raw file name, and if none are found, it writes an error message to the Excite log.
            // DoNotEdit is always set, even when no recalibration coefficients were found.
            overwriteParams.Add("DoNotEdit", GlobalConstants.RecalibrationRestrictedToLabel + spectraFileNames);

            return overwriteParams;
        }

        // Returns the file names of all input files of the current workflow, with their
        // directories stripped.
        private IList<string> GetSpectraFileNames()
        {
            return ProcessingServices.CurrentWorkflow.GetWorkflow().GetWorkflowInputFiles().Select(file => file.FullPhysicalFileName).Select(Path.GetFileName).ToList();
        }

        // Gives the spectrum selector node a single override, derived from the same machine_type
        // entry as the search node's MachineType; the dictionary is empty when that key is absent.
        private Dictionary<string, string> PopulatePDSpectrumSelectorNodeParamsOverwrite(System.Collections.Hashtable byonicParams)
        {
            var overwriteParams = new Dictionary<string, string>();
            if (byonicParams.ContainsKey("machine_type"))
                overwriteParams.Add("UnrecognizedActivationTypeReplacement", PDWorkflowCreator.ConvertToFragmentationTypeStringForSpectrumSelectorNode(MiscUtils.ConvertToInt(byonicParams["machine_type"].ToString(), 0)));
            return overwriteParams;
        }

        // Returns the bare template file name with no directory added, so File.Exists checks the
        // process's current directory.
        private string GetByonicWorkflowTemplateFilepath()
        {
            return ByonicWorkflowTemplateFilename;
        }
    }
}
