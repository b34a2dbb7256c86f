/*
 * Exercises the static helpers on their own: properties-file parameter sets, FASTA header cleanup,
 * machine-type ids by engine version, mass-tolerance units, tag-string utilities, file naming and
 * value conversion, and SQLite access. Tests that touch disk get a fresh random temp folder from
 * TempFile, so no run sees another run's files. Most assertions pin exact strings, so a change to
 * escaping, separators or message wording in a helper fails here first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LantaRa.Nodes;
using Thermo.Magellan.MassSpec;
using Thermo.Magellan.Processing.Parameters;
using Xunit;
using MachineType = Common.ByonicMachineType;
using MachineTypeUtils = Common.ByonicMachineTypeUtils;

namespace LantaRa.Tests
{
    public class HelperTests
    {
        /// <summary>
        /// Creates a new randomly named folder under the temp path on each call and returns a path
        /// for name inside it. The file itself is not created, so callers start from a path that
        /// does not exist yet.
        /// </summary>
        private static string TempFile(string name) =>
            Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName, name);

        [Fact]
        public void ParameterSetWritesEscapedPropertiesAndReadsThemBack()
        {
            var file = TempFile("run.prv");
            var written = new PreviewParameterSet();
            written.Set("OutputFolder", "C:\\data\\run 1");
            // The CRLF pair is written as the two-character escape \n, so after reading back only
            // a bare LF remains and the \r is lost.
            written.Set("mod_text", "Oxidation / +15.994915 @ M | common2\r\nPhospho @ S");
            // A null value must neither throw nor be lost; it reads back as an empty string.
            written.Set("Missing", null);
            // The '=' inside the value must survive the round trip and not be taken as a second
            // key/value separator.
            written.Set("PeakFilter", "top=10");
            written.WriteToJavaStylePropertiesFile(file);

            Assert.Contains("OutputFolder=C\\:\\\\data\\\\run 1", File.ReadAllLines(file));
            Assert.Contains("mod_text=Oxidation / +15.994915 @ M | common2\\nPhospho @ S", File.ReadAllLines(file));

            var read = new ParameterSet();
            read.ReadFromJavaStylePropertiesFile(file);
            Assert.Equal("C:\\data\\run 1", read.Get("OutputFolder"));
            Assert.Equal("Oxidation / +15.994915 @ M | common2\nPhospho @ S", read.Get("mod_text"));
            Assert.Equal("", read.Get("Missing"));
            Assert.Equal("top=10", read.Get("PeakFilter"));
            // A key that was never written reads back as "" rather than null, so callers need no
            // null check.
            Assert.Equal("", read.Get("NeverSet"));
            // A fresh ByonicParameterSet must already hold its defaults, with COMMON_MAX equal to
            // common_max.
            Assert.Equal(ByonicParameterSet.common_max, new ByonicParameterSet().Get(ByonicParameterSet.COMMON_MAX));
        }

        [Fact]
        public void FastaDescriptionLinesKeepOneMarkerAndTagKnownContaminants()
        {
            // A run of leading '>' markers collapses to one, and the rest of the line is kept.
            Assert.Equal(">sp|P1|ABC_HUMAN Protein", FastaUtils.AdjustFastaDescriptionLine(">>>sp|P1|ABC_HUMAN Protein"));
            // A known contaminant entry whose description is blank gets the contaminant text in
            // place of the trailing space.
            Assert.Equal(">sp|ALBU_BOVIN|(Common contaminant protein)", FastaUtils.AdjustFastaDescriptionLine(">>sp|ALBU_BOVIN| "));
            // When the contaminant entry already has a description, it is left alone.
            Assert.Equal(">sp|ALBU_BOVIN| Albumin", FastaUtils.AdjustFastaDescriptionLine(">sp|ALBU_BOVIN| Albumin"));
            // A line without a '>' marker comes back unchanged.
            Assert.Equal("no marker", FastaUtils.AdjustFastaDescriptionLine("no marker"));
        }

        [Fact]
        public void MachineTypesGetIdsByVersionAndAreRejectedBeforeTheirVersion()
        {
            // The id format depends on the engine version: a bare number at 3.5, but "frag:"
            // tokens at 4.1.
            Assert.Equal("2", MachineTypeUtils.IdByByonicVersion(MachineType.HCD, new Version(3, 5)));
            Assert.Equal("frag:qtof_hcd", MachineTypeUtils.IdByByonicVersion(MachineType.HCD, new Version(4, 1)));
            // A combined type yields both tokens, joined by a comma and a space.
            Assert.Equal("frag:hcd, frag:etd", MachineTypeUtils.IdByByonicVersion(MachineType.HCDnETD, new Version(5, 0)));
            // NETD is rejected at both 2.8 and 3.0, so it only becomes valid at some later
            // version.
            Assert.Throws<ArgumentException>(() => MachineTypeUtils.IdByByonicVersion(MachineType.NETD, new Version(2, 8)));
            Assert.Throws<ArgumentException>(() => MachineTypeUtils.IdByByonicVersion(MachineType.NETD, new Version(3, 0)));
            // ThermoHeaders fails validation at 4.0 but passes at 4.1, which marks 4.1 as its
            // first valid version.
            Assert.Throws<ArgumentException>(() => MachineTypeUtils.Validate(MachineType.ThermoHeaders, new Version(4, 0)));
            MachineTypeUtils.Validate(MachineType.ThermoHeaders, new Version(4, 1));

            Assert.Equal("CID low energy", MachineTypeUtils.DescriptionFromInt(int.Parse(MachineTypeUtils.IdByByonicVersion(MachineType.CID, new Version(3, 5)))));
            Assert.Equal("HCD", MachineTypeUtils.DescriptionFromInt(2));
            Assert.Equal("CID low energy", MachineTypeUtils.DescriptionFromInt(0));
            Assert.Equal("Both: CID & ETD", MachineTypeUtils.DescriptionFromString("frag:cid, frag:etd"));
            // Only the exact ", " separator is accepted; the same pair without the space throws.
            Assert.Throws<ArgumentException>(() => MachineTypeUtils.DescriptionFromString("frag:cid,frag:etd"));
            Assert.Equal(MachineType.ThermoHeaders, MachineTypeUtils.ConvertFromUi(12));
            // ValidateUi rejects this pair of selected descriptions.
            Assert.Throws<ArgumentException>(() => MachineTypeUtils.ValidateUi(new[] { "CID low energy", "HCD" }));
        }

        [Fact]
        public void MassTolerancesConvertToTheEngineUnits()
        {
            // A Da tolerance keeps its value and maps to the Da unit.
            ByonicParameterSet.ParseMassToleranceParameter(new MassToleranceParameter { Value = new MassTolerance(0.5, MassToleranceUnit.Da) }, out var tolerance, out var unit);
            Assert.Equal(0.5, tolerance);
            Assert.Equal(ByonicParameterSet.ByonicMassToleranceUnitEnum.Da, unit);
            Assert.Equal(ByonicParameterSet.ByonicMassToleranceUnitEnum.PPM, ByonicParameterSet.ConvertMassToleranceUnit_ProteomeDiscovererToByonic(MassToleranceUnit.Ppm));
            // An undefined unit value (7) falls back to PPM instead of throwing.
            Assert.Equal(ByonicParameterSet.ByonicMassToleranceUnitEnum.PPM, ByonicParameterSet.ConvertMassToleranceUnit_ProteomeDiscovererToByonic((MassToleranceUnit)7));
        }

        [Fact]
        public void TagsAreFoundReplacedAndStripped()
        {
            const string xml = "<a>x</a><b>1</b>";
            Assert.Equal("1", StringUtils.FindTagContents(xml, "b"));
            // A missing tag gives "" rather than null.
            Assert.Equal("", StringUtils.FindTagContents(xml, "c"));
            Assert.Equal("<a>y;z</a><b>1</b>", StringUtils.SetTagContents(xml, "a", "y;z"));
            // Setting a tag that does not occur returns the input unchanged; no tag is added.
            Assert.Equal(xml, StringUtils.SetTagContents(xml, "c", "y"));
            // Outer whitespace is trimmed and the closing tag matches regardless of case, so
            // "</PROGRESSPERCENT>" still counts.
            Assert.Equal("42", StringUtils.StripTagFromBeginningAndEnd("  <ProgressPercent>42</PROGRESSPERCENT> ", "ProgressPercent"));
            // Text that is not wrapped in the tag gives null, unlike FindTagContents, which gives
            // "".
            Assert.Null(StringUtils.StripTagFromBeginningAndEnd("Progress 42", "ProgressPercent"));
            // The product name passed in is put into the appended instructions.
            Assert.Equal("No valid Preview license. To get a license, launch standalone Preview from the Windows Start menu, go to the Help menu, select Register, and follow the instructions.",
                         StringUtils.AddSupplementaryInstructionsIfNoValidLicense("No valid Preview license.", "Preview"));
            // Both CRLF and LF end lines, and the final newline does not produce an empty last
            // element.
            Assert.Equal(new[] { "a", "b", "c" }, StringUtils.SplitIntoLines("a\r\nb\nc\n"));
        }

        [Fact]
        public void MiscUtilsNameFreeFilesAndConvertValues()
        {
            var baseName = TempFile("run");
            // When base plus extension is free, it is returned without a number.
            Assert.Equal(baseName + ".mgf", MiscUtils.GetUnusedFilePath(baseName, ".mgf"));
            File.WriteAllText(baseName + ".mgf", "");
            // A directory with the candidate name counts as taken, just as the file does, so the
            // search moves on to the two-digit suffix -02.
            Directory.CreateDirectory(baseName + "-01.mgf");
            Assert.Equal(baseName + "-02.mgf", MiscUtils.GetUnusedFilePath(baseName, ".mgf"));

            Assert.Equal("3,5,8", MiscUtils.ConvertToCommaSeparatedList(new List<int> { 3, 5, 8 }));
            // Bytes are read four at a time as little-endian Int32: 1,2,0,0 gives 1 + 2×256 = 513,
            // and four 255s give -1. The odd trailing byte 9 does not fill a group and yields no
            // value.
            Assert.Equal(new List<int> { 513, -1 }, MiscUtils.ConvertToIntList(new byte[] { 1, 2, 0, 0, 255, 255, 255, 255, 9 }));
            var selection = new SimpleSelectionParameter<string> { Value = "ETD / ECD" };
            selection.Items.AddRange(new[] { "CID / HCD", "ETD / ECD" });
            // The result is the index of Value within Items: "ETD / ECD" is item 1.
            Assert.Equal(1, MiscUtils.ConvertToInt(selection));
            selection.Value = "Other";
            // A value not found among the items gives -1.
            Assert.Equal(-1, MiscUtils.ConvertToInt(selection));
            // A string that does not parse gives the supplied default.
            Assert.Equal(7, MiscUtils.ConvertToInt("x", 7));
            // The version is compared against a major and minor pair: 3.0 ≥ 2.9 is true and 2.8 ≥
            // 2.9 is false.
            Assert.True(MiscUtils.IsVersionGreaterOrEqual(new Version(3, 0), 2, 9));
            Assert.False(MiscUtils.IsVersionGreaterOrEqual(new Version(2, 8), 2, 9));
        }

        [Fact]
        public void SqliteUtilsWorkOnARealDatabaseFile()
        {
            // A fixed seed makes the 3000-byte blob the same on every run, which makes a failure
            // repeatable.
            var blob = new byte[3000];
            new Random(1).NextBytes(blob);
            using (var connection = SqliteUtils.OpenDatabase(TempFile("results.db")))
            {
                SqliteUtils.ExecuteSQLiteNonQuery(connection, "create table Spectra (Id integer, Peaks blob)");
                using (var insert = new System.Data.SQLite.SQLiteCommand("insert into Spectra values (1, @peaks)", connection))
                {
                    insert.Parameters.AddWithValue("@peaks", blob);
                    insert.ExecuteNonQuery();
                }
                Assert.True(SqliteUtils.IsColumnInTable(connection, "Spectra", "Peaks"));
                // Column lookup is case-sensitive: "peaks" is not found even though "Peaks"
                // exists.
                Assert.False(SqliteUtils.IsColumnInTable(connection, "Spectra", "peaks"));

                // The alias contains a space and a double quote, so AttachDatabase has to quote
                // it; the next statement addresses it with SQL identifier quoting, where each
                // inner quote is doubled.
                SqliteUtils.AttachDatabase(connection, TempFile("other.db"), "other \"db\"");
                SqliteUtils.ExecuteSQLiteNonQuery(connection, "create table \"other \"\"db\"\"\".Notes (Text text)");
                // The lookup finds a table that exists only in the attached database, even though
                // no schema name is given.
                Assert.True(SqliteUtils.IsColumnInTable(connection, "Notes", "Text"));
                // The unqualified name resolves to the attached database, because the main
                // database has no Notes table.
                SqliteUtils.ExecuteSQLiteNonQuery(connection, "drop table Notes");

                using (var select = new System.Data.SQLite.SQLiteCommand("select Peaks from Spectra", connection))
                using (var reader = select.ExecuteReader())
                {
                    reader.Read();
                    // GetBlob has to return all 3000 bytes, not just a first chunk.
                    Assert.Equal(blob, SqliteUtils.GetBlob(reader, 0));
                }
            }
        }
    }
}
