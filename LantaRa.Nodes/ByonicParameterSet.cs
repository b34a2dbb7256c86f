/*
 * Defines the named settings for a search node with their starting values, and turns the host's
 * mass tolerance parameter into the node's own unit enum. Each setting is a pair of constants: an
 * upper-case key string and a lower-case default string. The constructor passes each default to
 * the inherited Set call under its key, so a new instance starts with those keys filled. All
 * defaults are stored as text, including numbers and on/off flags, so code that reads them back
 * must parse them. The two static helpers use no instance state: ParseMassToleranceParameter reads
 * a tolerance parameter and hands its unit to the conversion method.
 */
namespace LantaRa.Nodes
{
    using Thermo.Magellan.MassSpec;
    using Thermo.Magellan.Processing.Parameters;

    /// <summary>
    /// Extends the host's ParameterSet and adds no fields of its own, so all per-instance state is
    /// whatever the base class keeps from the Set calls made in the constructor.
    /// </summary>
    public class ByonicParameterSet : ParameterSet
    {
        #region Key constants
        /// <summary>
        /// Keys under which settings are stored. Set receives the string values, not the constant
        /// names, and several values differ from their names: MSFILES is "SpectraFiles" and
        /// OUTPUT_RESULT is "output_results". Any code or saved data that looks a setting up by
        /// text must use these exact strings. Because these are const, their values are copied into
        /// every assembly that references them at compile time, so changing one also means
        /// rebuilding those callers.
        /// </summary>
        public const string PARAMETER_VERSION = "PARAMETER_VERSION";
        public const string MSFILES = "SpectraFiles";
        public const string DBFILES = "DatabaseFiles";
        public const string APPLY_CHARGES_INDEX = "apply_charges_index";
        public const string APPLY_CHARGES_TEXT = "apply_charges_text";
        public const string WILDCARD_CHECKBOX = "Wildcard";
        public const string DIGEST_LETTERS = "DigestLetters";
        public const string DIGEST_TYPE = "DigestType";
        public const string DIGEST_CUTTER_TYPE = "DigestCutterType";
        public const string OUTPUTFOLDER_TEXT = "OutputFolder";
        public const string RECAL_SPECTRA = "RecalibrateType";
        public const string DEBUG_MODE = "DebugMode";
        public const string DEBUG_TEXT = "DebugText";
        public const string PRECURSOR_MASS_ERROR = "precursor_mass_error";
        public const string FRAGMENT_MASS_ERROR = "fragment_mass_error";
        public const string FRAGMENT_MASS_ERROR2 = "fragment_mass_error2";
        public const string SKIP_BAD_SPECTRA = "skip_bad_spectra";
        public const string OFF_BY_ONE = "off_by_one";
        public const string QUICK_REJECT = "quick_reject";
        public const string QUICK_REJECT_WILDCARD = "quick_reject_wildcard";
        public const string RANDOM_SAMPLE_SIZE = "random_sample_size";
        public const string COMMON_MAX = "common_max";
        public const string RARE_MAX = "rare_max";
        public const string MOD_TEXT = "mod_text";
        public const string GLYCAN_TEXT = "glycan_text";
        public const string EXTRA_TEXT = "extra_text";
        public const string PARTITION_SPECTRA = "partition_spectra";
        public const string PARTITION_DATABASE = "partition_database";
        public const string OUTPUT_RESULT = "output_results";
        public const string OUTPUT_TOPSCORES = "output_top_scores";
        public const string OUTPUT_REPORT = "output_report";
        public const string WILDCARD_MIN_MASS = "wildcard_min_mass";
        public const string WILDCARD_MAX_MASS = "wildcard_max_mass";
        public const string WILDCARD_DELTA = "wildcard_delta";
        public const string WILDCARD_RESIDUES = "wildcard_residues";
        public const string MACHINE_TYPE = "machine_type";
        public const string DEISOTOPED_SPECTRA_CHECKBOX = "deisotoped_spectra_checkbox";
        public const string N_GLYCAN_CHECKBOX = "n_glycan_checkbox";
        public const string O_GLYCAN_CHECKBOX = "o_glycan_checkbox";
        public const string MIN_CHUNK_SIZE = "min_chunk_size";
        public const string MAX_CHUNK_SIZE = "max_chunk_size";
        public const string PRECURSOR_UNIT = "precursor_unit";
        public const string FRAGMENT_UNIT = "fragment_unit";
        public const string FRAGMENT_UNIT2 = "fragment_unit2";
        public const string COMBYNE_MIN_SCORE = "combyne_min_score";
        public const string COMBYNE_AUTO_SCORE = "combyne_auto_score";
        public const string PRECURSOR_PPM_HARDCUT = "precursor_ppm_hardcut";
        public const string FRAGMENT_PPM_HARDCUT = "fragment_ppm_hardcut";
        public const string COMBYNE_FDR = "combyne_fdr";
        public const string COMBYNE_SQLITE_ENABLE = "combyne_sqlite_enable";
        public const string BYONIC_SQLITE_ENABLE = "byonic_sqlite_enable";
        public const string COMBYNE_EXTRA_PARAMS = "combyne_extra_params";
        public const string PROTEIN_FDR_PULLDOWN = "protein_fdr_pulldown";
        public const string FOCUSED_DATABASE_CHECKBOX = "focused_database_checkbox";
        public const string EXPORT_MZIDENTML_CHECKBOX = "export_mzIdentML_checkbox";
        public const string MAXIMUM_MISSED_CLEAVAGES = "maximum_missed_cleavages";
        public const string SCHEMA_VERSION = "schema_version";
        public const string ADD_DECOY = "add_decoys";
        public const string ADD_CONTAMINANTS = "add_contaminants";
        public const string ENABLE_PROMOTE_SCORE_NGLYCAN = "enable_promote_score_nglycan";
        public const string PRECURSOR_MASS_MAX = "precursor_mass_max";
        public const string CHUNKING_METHOD = "chunking_method";
        public const string PRECURSOR_ASSIGNMENTS = "precursor_assignments";
        public const string MAXIMUM_NUMBER_OF_PRECURSORS = "max_precursors";
        public const string RECAL_COEFFS = "recal_coeffs";
        public const string RECAL_OPTION = "recal_option";
        public const string PROTEOME_DISCOVERER_VERSION = "ProteomeDiscovererVersion";
        public const string PEAK_FILTER_MIN_NUMBER = "peak_filter_min_number";
        public const string PEAK_FILTER_MZ_TOLERANCE = "peak_filter_mz_tolerance";
        public const string PEAK_FILTER_SELECTED = "peak_filter_selected";


        #endregion

        #region Default values
        /// <summary>
        /// Default for each key, mostly named as the lower-case form of its key constant, with
        /// exceptions: debug_checkbox feeds DEBUG_MODE, and the peakFilter defaults use camel case.
        /// Every default is a string, including numeric and on/off settings, so each can be passed
        /// straight to Set. A default takes effect only if the constructor has a Set line that
        /// pairs it with its key.
        /// </summary>
        public const string parameter_version = "1.3.0";
        public const string msfiles = "";
        public const string dbfiles = "";
        public const string apply_charges_index = "1";
        public const string apply_charges_text = "";
        public const string wildcard_checkbox = "0";
        public const string digest_letters = "RK";
        public const string digest_type = "2";
        public const string digest_cutter_type = "0";
        public const string outputfolder_text = "";
        public const string recal_spectra = "3";
        public const string debug_checkbox = "0";
        public const string debug_text = "";
        public const string precursor_mass_error = "10";
        public const string fragment_mass_error = "20";
        public const string fragment_mass_error2 = "20";
        public const string skip_bad_spectra = "1";
        public const string off_by_one = "3";
        public const string quick_reject = "95";
        public const string quick_reject_wildcard = "99";
        public const string random_sample_size = "400";
        public const string common_max = "2";
        public const string rare_max = "1";
        public const string mod_text = "";
        public const string glycan_text = "";
        public const string extra_text = "";
        public const string output_results = "1";
        public const string output_top_scores = "0";
        public const string output_report = "0";
        /// <summary>
        /// The wildcard bounds are a signed pair, -40 and 100. The lower bound is negative, so code
        /// that parses it must accept a leading minus sign.
        /// </summary>
        public const string wildcard_min_mass = "-40";
        public const string wildcard_max_mass = "100";
        public const string wildcard_delta = "0";
        public const string wildcard_residues = "";
        public const string machine_type = "2";
        public const string deisotoped_spectra_checkbox = "0";
        public const string n_glycan_checkbox = "0";
        public const string o_glycan_checkbox = "0";
        /// <summary>
        /// The chunk size bounds, 500 and 2000, are kept under separate keys. Nothing in this class
        /// checks that the minimum stays below the maximum, so that relation has to be checked by
        /// hand when either default is edited.
        /// </summary>
        public const string min_chunk_size = "500";
        public const string max_chunk_size = "2000";
        public const string precursor_unit = "0";
        public const string fragment_unit = "0";
        public const string fragment_unit2 = "0";
        public const string combyne_min_score = "0";
        public const string combyne_auto_score = "1";
        public const string precursor_ppm_hardcut = "0";
        public const string fragment_ppm_hardcut = "0";
        public const string combyne_fdr = "";
        public const string combyne_sqlite_enable = "1";
        public const string byonic_sqlite_enable = "1";
        public const string combyne_extra_params = "";
        public const string protein_fdr_pulldown = "0";
        public const string focused_database_checkbox = "0";
        public const string export_mzIdentML_checkbox = "0";
        public const string maximum_missed_cleavages = "2";
        public const string schema_version = "2";
        public const string add_decoys = "1";
        public const string add_contaminants = "0";
        public const string chunking_method = "0";
        public const string enable_promote_score_nglycan = "0";
        public const string precursor_mass_max = "10000";
        public const string precursor_assignments = "1";
        public const string maximum_number_of_precursors = "2";
        public const string recal_option = "0";
        public const string recal_coeffs = "";
        public const string proteome_discoverer_version = "";
        public const string peakFilterMinNumber = "0";
        /// <summary>
        /// This is the only default written with a decimal point, so whatever reads it must parse
        /// '.' as the decimal separator.
        /// </summary>
        public const string peakFilterMzTolerance = "0.02";
        public const string peakFilterSelected = "";
        #endregion


        /// <summary>
        /// Fills the set with one Set call per default constant, in the order written, so a newly
        /// built instance already holds these values before any caller changes them. Adding a
        /// setting takes three edits kept in step: the key constant, the default constant, and a
        /// Set line here. Without the last one, new instances never receive the default. Every call
        /// passes constants only, so this constructor reads no outside input.
        /// </summary>
        public ByonicParameterSet()
        {
            this.Set(ByonicParameterSet.PARAMETER_VERSION, ByonicParameterSet.parameter_version);
            this.Set(ByonicParameterSet.MSFILES, ByonicParameterSet.msfiles);
            this.Set(ByonicParameterSet.DBFILES, ByonicParameterSet.dbfiles);
            this.Set(ByonicParameterSet.APPLY_CHARGES_INDEX, ByonicParameterSet.apply_charges_index);
            this.Set(ByonicParameterSet.APPLY_CHARGES_TEXT, ByonicParameterSet.apply_charges_text);
            this.Set(ByonicParameterSet.WILDCARD_CHECKBOX, ByonicParameterSet.wildcard_checkbox);
            this.Set(ByonicParameterSet.DIGEST_LETTERS, ByonicParameterSet.digest_letters);
            this.Set(ByonicParameterSet.DIGEST_TYPE, ByonicParameterSet.digest_type);
            this.Set(ByonicParameterSet.DIGEST_CUTTER_TYPE, ByonicParameterSet.digest_cutter_type);
            this.Set(ByonicParameterSet.OUTPUTFOLDER_TEXT, ByonicParameterSet.outputfolder_text);
            this.Set(ByonicParameterSet.RECAL_SPECTRA, ByonicParameterSet.recal_spectra);
            // DEBUG_MODE takes its default from debug_checkbox, not from a constant named after
            // the key. Keep this pairing when renaming either one.
            this.Set(ByonicParameterSet.DEBUG_MODE, ByonicParameterSet.debug_checkbox);
            this.Set(ByonicParameterSet.DEBUG_TEXT, ByonicParameterSet.debug_text);
            this.Set(ByonicParameterSet.PRECURSOR_MASS_ERROR, ByonicParameterSet.precursor_mass_error);
            this.Set(ByonicParameterSet.FRAGMENT_MASS_ERROR, ByonicParameterSet.fragment_mass_error);
            this.Set(ByonicParameterSet.FRAGMENT_MASS_ERROR2, ByonicParameterSet.fragment_mass_error2);
            this.Set(ByonicParameterSet.SKIP_BAD_SPECTRA, ByonicParameterSet.skip_bad_spectra);
            this.Set(ByonicParameterSet.OFF_BY_ONE, ByonicParameterSet.off_by_one);
            this.Set(ByonicParameterSet.QUICK_REJECT, ByonicParameterSet.quick_reject);
            this.Set(ByonicParameterSet.QUICK_REJECT_WILDCARD, ByonicParameterSet.quick_reject_wildcard);
            this.Set(ByonicParameterSet.RANDOM_SAMPLE_SIZE, ByonicParameterSet.random_sample_size);
            this.Set(ByonicParameterSet.COMMON_MAX, ByonicParameterSet.common_max);
            this.Set(ByonicParameterSet.RARE_MAX, ByonicParameterSet.rare_max);
            this.Set(ByonicParameterSet.MOD_TEXT, ByonicParameterSet.mod_text);
            this.Set(ByonicParameterSet.GLYCAN_TEXT, ByonicParameterSet.glycan_text);
            this.Set(ByonicParameterSet.EXTRA_TEXT, ByonicParameterSet.extra_text);
            this.Set(ByonicParameterSet.OUTPUT_RESULT, ByonicParameterSet.output_results);
            this.Set(ByonicParameterSet.OUTPUT_TOPSCORES, ByonicParameterSet.output_top_scores);
            this.Set(ByonicParameterSet.OUTPUT_REPORT, ByonicParameterSet.output_report);
            this.Set(ByonicParameterSet.WILDCARD_MIN_MASS, ByonicParameterSet.wildcard_min_mass);
            this.Set(ByonicParameterSet.WILDCARD_MAX_MASS, ByonicParameterSet.wildcard_max_mass);
            this.Set(ByonicParameterSet.WILDCARD_DELTA, ByonicParameterSet.wildcard_delta);
            this.Set(ByonicParameterSet.WILDCARD_RESIDUES, ByonicParameterSet.wildcard_residues);
            this.Set(ByonicParameterSet.MACHINE_TYPE, ByonicParameterSet.machine_type);
            this.Set(ByonicParameterSet.DEISOTOPED_SPECTRA_CHECKBOX, ByonicParameterSet.deisotoped_spectra_checkbox);
            this.Set(ByonicParameterSet.N_GLYCAN_CHECKBOX, ByonicParameterSet.n_glycan_checkbox);
            this.Set(ByonicParameterSet.O_GLYCAN_CHECKBOX, ByonicParameterSet.o_glycan_checkbox);
            this.Set(ByonicParameterSet.MIN_CHUNK_SIZE, ByonicParameterSet.min_chunk_size);
            this.Set(ByonicParameterSet.MAX_CHUNK_SIZE, ByonicParameterSet.max_chunk_size);
            this.Set(ByonicParameterSet.PRECURSOR_UNIT, ByonicParameterSet.precursor_unit);
            this.Set(ByonicParameterSet.FRAGMENT_UNIT, ByonicParameterSet.fragment_unit);
            this.Set(ByonicParameterSet.FRAGMENT_UNIT2, ByonicParameterSet.fragment_unit2);
            this.Set(ByonicParameterSet.COMBYNE_MIN_SCORE, ByonicParameterSet.combyne_min_score);
            this.Set(ByonicParameterSet.COMBYNE_AUTO_SCORE, ByonicParameterSet.combyne_auto_score);
            this.Set(ByonicParameterSet.PRECURSOR_PPM_HARDCUT, ByonicParameterSet.precursor_ppm_hardcut);
            this.Set(ByonicParameterSet.FRAGMENT_PPM_HARDCUT, ByonicParameterSet.fragment_ppm_hardcut);
            this.Set(ByonicParameterSet.COMBYNE_FDR, ByonicParameterSet.combyne_fdr);
            this.Set(ByonicParameterSet.COMBYNE_SQLITE_ENABLE, ByonicParameterSet.combyne_sqlite_enable);
            this.Set(ByonicParameterSet.BYONIC_SQLITE_ENABLE, ByonicParameterSet.byonic_sqlite_enable);
            this.Set(ByonicParameterSet.COMBYNE_EXTRA_PARAMS, ByonicParameterSet.combyne_extra_params);
            this.Set(ByonicParameterSet.PROTEIN_FDR_PULLDOWN, ByonicParameterSet.protein_fdr_pulldown);
            this.Set(ByonicParameterSet.FOCUSED_DATABASE_CHECKBOX, ByonicParameterSet.focused_database_checkbox);
            this.Set(ByonicParameterSet.EXPORT_MZIDENTML_CHECKBOX, ByonicParameterSet.export_mzIdentML_checkbox);
            this.Set(ByonicParameterSet.MAXIMUM_MISSED_CLEAVAGES, ByonicParameterSet.maximum_missed_cleavages);
            this.Set(ByonicParameterSet.SCHEMA_VERSION, ByonicParameterSet.schema_version);
            this.Set(ByonicParameterSet.ADD_DECOY, ByonicParameterSet.add_decoys);
            this.Set(ByonicParameterSet.ADD_CONTAMINANTS, ByonicParameterSet.add_contaminants);
            this.Set(ByonicParameterSet.CHUNKING_METHOD, ByonicParameterSet.chunking_method);
            this.Set(ByonicParameterSet.ENABLE_PROMOTE_SCORE_NGLYCAN, ByonicParameterSet.enable_promote_score_nglycan);
            this.Set(ByonicParameterSet.PRECURSOR_MASS_MAX, ByonicParameterSet.precursor_mass_max);
            this.Set(ByonicParameterSet.PRECURSOR_ASSIGNMENTS, ByonicParameterSet.precursor_assignments);
            this.Set(ByonicParameterSet.MAXIMUM_NUMBER_OF_PRECURSORS, ByonicParameterSet.maximum_number_of_precursors);
            this.Set(ByonicParameterSet.RECAL_OPTION, ByonicParameterSet.recal_option);
            this.Set(ByonicParameterSet.RECAL_COEFFS, ByonicParameterSet.recal_coeffs);
            this.Set(ByonicParameterSet.PROTEOME_DISCOVERER_VERSION, ByonicParameterSet.proteome_discoverer_version);
            this.Set(ByonicParameterSet.PEAK_FILTER_MIN_NUMBER, ByonicParameterSet.peakFilterMinNumber);
            this.Set(ByonicParameterSet.PEAK_FILTER_MZ_TOLERANCE, ByonicParameterSet.peakFilterMzTolerance);
            this.Set(ByonicParameterSet.PEAK_FILTER_SELECTED, ByonicParameterSet.peakFilterSelected);
        }

        /// <summary>
        /// Unit codes for mass tolerances on the node's side. The explicit values 0 and 1 fix each
        /// member's integer form, so reordering the members or adding new ones does not change what
        /// existing numbers mean.
        /// </summary>
        public enum ByonicMassToleranceUnitEnum
        {
            PPM = 0,
            Da = 1
        }

        /// <summary>
        /// Maps the host's tolerance unit onto ByonicMassToleranceUnitEnum by checking the two
        /// known units in turn. Ppm gives PPM and Da gives Da. Any other value of the host enum
        /// falls through both checks and also yields PPM, so the method does not throw and always
        /// returns one of the two members.
        /// </summary>
        public static ByonicMassToleranceUnitEnum ConvertMassToleranceUnit_ProteomeDiscovererToByonic(MassToleranceUnit proteomeDiscovererUnit)
        {
            if (proteomeDiscovererUnit == MassToleranceUnit.Ppm)
            {
                return ByonicMassToleranceUnitEnum.PPM;
            }
            if (proteomeDiscovererUnit == MassToleranceUnit.Da)
            {
                return ByonicMassToleranceUnitEnum.Da;
            }
            // Fallback for any unit other than Ppm or Da. Such input is reported as PPM rather
            // than rejected, so a caller cannot tell it apart from a real Ppm input by looking at
            // the result.
            return ByonicMassToleranceUnitEnum.PPM;
        }

        /// <summary>
        /// Splits a host tolerance parameter into its numeric amount and its converted unit,
        /// returned through the two out arguments. The number is copied unchanged, with no scaling
        /// between units: 10 ppm yields tolerance 10 and unit PPM, and 0.5 Da yields 0.5 and Da.
        /// massToleranceParameter itself must not be null, because its Value is read directly.
        /// </summary>
        public static void ParseMassToleranceParameter(MassToleranceParameter massToleranceParameter, out double tolerance, out ByonicMassToleranceUnitEnum unit)
        {
            // Only the amount is read here. C# requires both out arguments to be assigned before
            // the method returns; the order of the two assignments has no other effect.
            tolerance = massToleranceParameter.Value.Tolerance;
            // Delegates to ConvertMassToleranceUnit_ProteomeDiscovererToByonic, so a host unit
            // other than Ppm or Da also comes out here as PPM.
            unit = ConvertMassToleranceUnit_ProteomeDiscovererToByonic(massToleranceParameter.Value.Unit);
        }
    }
}
