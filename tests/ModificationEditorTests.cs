/*
 * Drives the modification and glycan editors through their real WinForms controls. Some tests open
 * an editor with Program.EditParameter inside ModalDialogs.Run. Their handler finds the rows by
 * walking the control tree, sets combo boxes or row text, and presses OK; the test then checks the
 * string returned. Other tests construct rows, the selection dialog, FineControl or IOUtils calls
 * directly. Mods is a small hand-built set that serves both as the offered modifications and as
 * the embedded modification block in editor text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LantaRa.Example;
using LantaRa.ModificationUi;
using LantaRa.Nodes;
using Unimod;
using Xunit;

namespace LantaRa.Tests
{
    public class ModificationEditorTests
    {
        private static readonly string NL = Environment.NewLine;

        /// <summary>
        /// Depth-first search over the whole control tree: a parent comes before its own
        /// descendants, and matches nested inside other matches are included.
        /// </summary>
        private static List<T> Descendants<T>(Control control) where T : Control
        {
            return control.Controls.Cast<Control>().SelectMany(c => (c is T t ? new List<T> { t } : new List<T>()).Concat(Descendants<T>(c))).ToList();
        }

        /// <summary>
        /// Only direct children of the row, in Controls order; the tests rely on index 0 being the
        /// modification choice and the last combo being the fine control.
        /// </summary>
        private static List<ComboBox> Combos(Control row) => row.Controls.OfType<ComboBox>().ToList();

        /// <summary>
        /// Builds a mod_t with a mono mass and one SiteCarrying specificity per target; an empty
        /// site is paired with a terminal position.
        /// </summary>
        private static mod_t Mod(string title, double mass, params (string site, position_t position)[] targets)
        {
            var mod = new mod_t { title = title, delta = new composition_t { mono_mass = mass, mono_massSpecified = true } };
            foreach (var (site, position) in targets)
                mod.specificity.Add(new specificity_t { site = site, position = position, classification = classification_t.SiteCarrying });
            return mod;
        }

        /// <summary>
        /// Acetyl has two specificities in a set order, protein N-term then K, which later tests
        /// check.
        /// </summary>
        private static readonly List<mod_t> Mods = new List<mod_t> { Mod("Oxidation", 15.994915, ("M", position_t.Anywhere)), Mod("Acetyl", 42.010565, ("", position_t.ProteinNTerm), ("K", position_t.Anywhere)) };

        [Fact]
        public void ModificationsEditorOffersTheActiveModificationsAndGivesBackTheEditedLines()
        {
            // Lines above the "%" marker become editable rows; the custom line below it is
            // expected back verbatim after the rows.
            var value = "Carbamidomethyl / +57.021464 @ C | fixed" + NL + "Oxidation / +15.994915 @ M | common2" + NL +
                        "% Custom modification text below" + NL + "Gln->pyro-Glu / -17.026549 @ NTerm Q | rare1";
            var rowsSeen = new List<string>();
            var offered = new List<string>();
            var returned = ModalDialogs.Run(() => Program.EditParameter(typeof(ModificationsEditorExtension), value), form =>
            {
                var rows = Descendants<ByonicModificationInfo>(form);
                rowsSeen.AddRange(rows.Select(r => r.GetByonicString()));
                // The first combo of the first row holds every modification offered to the user.
                offered.AddRange(Combos(rows[0])[0].Items.Cast<object>().Select(i => i.ToString()));
                rows[1].ParseByonicString("Oxidation / +15.994915 @ M | common1");
                Combos(rows[2])[0].SelectedIndex = 0;
                Combos(rows[2])[2].SelectedIndex = 1;
                form.AcceptButton.PerformClick();
            });

            // Besides one row per modification line, there is one blank row for adding a new
            // entry, which renders as " @  | ".
            Assert.Equal(new[] { "Carbamidomethyl / +57.021464 @ C | fixed", "Oxidation / +15.994915 @ M | common2", " @  | " }, rowsSeen);
            // Offered entries are sorted by name. Phospho appears in neither the value nor Mods,
            // so the list is not built from the edited text alone.
            Assert.Equal(new[] { "Acetyl / +42.010565", "Carbamidomethyl / +57.021464", "Oxidation / +15.994915", "Phospho / +79.966331" }, offered);
            // New rows come before the marker line, and every line, including the last, ends with
            // NL.
            Assert.Equal("Carbamidomethyl / +57.021464 @ C | fixed" + NL + "Oxidation / +15.994915 @ M | common1" + NL + "Acetyl / +42.010565 @ Protein NTerm | rare1" + NL +
                         "% Custom modification text below" + NL + "Gln->pyro-Glu / -17.026549 @ NTerm Q | rare1" + NL, returned);
        }

        [Fact]
        public void ModificationRowParsesALineAndBuildsItBack()
        {
            // Each canonical form must round-trip exactly, including higher common levels and the
            // protein N-term site.
            foreach (var line in new[] { "Oxidation / +15.994915 @ M | common2", "Oxidation / +15.994915 @ M | common5", "Acetyl / +42.010565 @ Protein NTerm | rare2", "Methyl / +14.01565 @ K | fixed" })
            {
                var row = new ByonicModificationInfo(line, Mods);
                Assert.Equal(line, row.GetByonicString());
                Assert.True(row.IsCompletedSelection());
            }

            // Name, site and fine-control word are matched without regard to case, and the mass is
            // normalized: "+" is added and the trailing zero dropped. A bare COMMON becomes
            // common1.
            var known = new ByonicModificationInfo("oxidation / 15.9949150 @ m | COMMON", Mods);
            Assert.Equal("Oxidation / +15.994915 @ M | common1", known.GetByonicString());

            var withoutFineControl = new ByonicModificationInfo("Oxidation / +15.994915 @ M", Mods);
            Assert.False(withoutFineControl.IsCompletedSelection());
            Assert.True(withoutFineControl.IsIncompleteSelectionDueToMissingFineControl());
            var empty = new ByonicModificationInfo("", Mods);
            Assert.False(empty.IsCompletedSelection());
            Assert.False(empty.IsIncompleteSelectionDueToMissingFineControl());
        }

        [Fact]
        public void OkIsRefusedWhileTheLastRowLacksItsFineControl()
        {
            using (var dialog = new ByonicModificationSelection(IOUtils.ConcatenateTextAndModifications("Oxidation / +15.994915 @ M", Mods), true, false, -1, -1))
            {
                // The dialog is shown modelessly, so clicking OK runs its validation directly;
                // ModalDialogs.Run then captures the warning message box.
                dialog.Show();
                var shown = "";
                ModalDialogs.Run(() => { dialog.AcceptButton.PerformClick(); return 0; }, box => shown = ModalDialogs.MessageText(box));
                Assert.Contains("The last modification has no fine control yet.", shown);
                // A refused OK keeps the dialog open and leaves GetText empty.
                Assert.True(dialog.Visible);
                Assert.Equal("", dialog.GetText());

                // Once the row has a fine control, OK succeeds and the text gains a trailing NL.
                Descendants<ByonicModificationInfo>(dialog)[0].ParseByonicString("Oxidation / +15.994915 @ M | rare1");
                dialog.AcceptButton.PerformClick();
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.Equal("Oxidation / +15.994915 @ M | rare1" + NL, dialog.GetText());
            }
        }

        [Fact]
        public void GlycansEditorOffersTheGlycanDatabasesAndGivesBackGlycanLines()
        {
            var offered = new List<string>();
            // The value holds one glycan row, so rows[1] is the blank row for adding a new entry.
            var returned = ModalDialogs.Run(() => Program.EditParameter(typeof(GlycansEditorExtension), "[file:///O-glycan 6 most common] @ NGlycan | rare1"), form =>
            {
                var rows = Descendants<ByonicGlycanInfo>(form);
                offered.AddRange(Combos(rows[1])[0].Items.Cast<object>().Select(i => i.ToString()));
                Combos(rows[1])[0].SelectedIndex = 0;
                // Index 2 of the second combo is common1, as the returned second line shows.
                Combos(rows[1])[1].SelectedIndex = 2;
                form.AcceptButton.PerformClick();
            });

            // Both glycan databases are offered in name order, including the one already used in
            // row 0.
            Assert.Equal(new[] { "N-glycan 57 human plasma", "O-glycan 6 most common" }, offered);
            Assert.Equal("[file:///O-glycan 6 most common] @ NGlycan | rare1" + NL + "[file:///N-glycan 57 human plasma] @ NGlycan | common1" + NL, returned);
        }

        [Fact]
        public void TextAndUnimodModificationsRoundTripThroughOneString()
        {
            // Text and modifications joined into one string must split back apart: the text stays
            // exact, and the mods keep their order, masses, specificity order and classification.
            IOUtils.SeparateTextAndModifications(IOUtils.ConcatenateTextAndModifications("line one" + NL, Mods), out var text, out var modifications);
            Assert.Equal("line one" + NL, text);
            Assert.Equal(new[] { "Oxidation", "Acetyl" }, modifications.Select(m => m.title));
            Assert.Equal(42.010565, modifications[1].delta.mono_mass);
            Assert.Equal(new[] { position_t.ProteinNTerm, position_t.Anywhere }, modifications[1].specificity.Select(s => s.position).ToArray());
            Assert.Equal(classification_t.SiteCarrying, modifications[1].specificity[0].classification);
            // The serialized form spells the protein N-terminal position as "Protein N-term".
            Assert.Contains("position=\"Protein N-term\"", IOUtils.ConcatenateTextAndModifications("", Mods));

            // An opening bracket run with no matching close is plain text: the whole string is
            // trimmed and modifications stays null.
            IOUtils.SeparateTextAndModifications("  only text [[[[[ not config  ", out text, out modifications);
            Assert.Equal("only text [[[[[ not config", text);
            Assert.Null(modifications);
            // A bracket block that is present but does not parse throws rather than being treated
            // as text.
            Assert.Throws<ArgumentException>(() => IOUtils.SeparateTextAndModifications("text[[[[[not a config]]]]]", out text, out modifications));
        }

        [Fact]
        public void FineControlReadsItsByonicWords()
        {
            var fineControl = new ComboBox();
            var modMax = new ComboBox();
            var withStatic = new FineControl(fineControl, modMax, true);
            withStatic.InitializeFineControlAndModMaxComboBoxes();
            // Words are trimmed and matched without regard to case; a bare "rare" or "common"
            // gains level 1, and numbered levels up to at least common7 are kept.
            foreach (var (word, expected) in new[] { ("fixed", "fixed"), (" Rare ", "rare1"), ("common", "common1"), ("common2", "common2"), ("common7", "common7") })
            {
                Assert.True(withStatic.ParseByonicStringForFineControl(word));
                Assert.Equal(expected, withStatic.GetByonicStringForFineControl());
            }

            var withoutStatic = new FineControl(new ComboBox(), new ComboBox(), false);
            withoutStatic.InitializeFineControlAndModMaxComboBoxes();
            withoutStatic.ParseByonicStringForFineControl("fixed");
            Assert.Equal("", withoutStatic.GetByonicStringForFineControl());
            // An unknown word returns false and leaves no valid selection.
            Assert.False(withoutStatic.ParseByonicStringForFineControl("often"));
            Assert.False(withoutStatic.IsValidFineControlSelection());
        }
    }
}
