/*
 * Keeps one modification row in step with one line of the text syntax. The constructor pairs each
 * Unimod entry with a Modification built from its title and monoisotopic delta mass and sorts the
 * pairs. It keeps the entries in _modifications in the same order as the combo box items, so a
 * selected index names its entry. Choosing a modification makes FillTargets rebuild the target
 * list from that entry's specificities. ParseByonicString and GetByonicString convert between line
 * and controls, with _extra carried between them, and _parsing keeps the handlers from raising
 * Changed until a parse ends with one Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LantaRa.ModificationUi.Common;
using Unimod;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// One modification row: the modification (chosen from the known ones or typed), its target,
    /// its fine control and a delete button. The row reads and writes one line of the Byonic
    /// syntax, "name / mass @ target | fine control".
    /// </summary>
    public partial class ByonicModificationInfo : UserControl, IModificationInfo
    {
        private readonly FineControl _fineControl;
        /// <summary>
        /// The known modifications, in the order of their combo box items.
        /// </summary>
        private readonly List<mod_t> _modifications;
        private string _extra = "";
        private bool _parsing;

        public event EventHandler Changed;

        public ByonicModificationInfo(string byonicString, List<mod_t> modifications)
        {
            InitializeComponent();
            _fineControl = new FineControl(fineControlComboBox, modMaxComboBox, true);
            _fineControl.InitializeFineControlAndModMaxComboBoxes();
            // A missing delta gives mass 0.
            var known = modifications.Select(m => new { Unimod = m, Modification = new Modification { Name = m.title, MonoisotopicDeltaMass = m.delta?.mono_mass ?? 0 } })
                                     .OrderBy(m => m.Modification, new Modification.Comparer()).ToList();
            _modifications = known.Select(m => m.Unimod).ToList();
            modificationComboBox.Items.AddRange(known.Select(m => (object)m.Modification).ToArray());
            // Parsing runs last because it matches against the combo items and uses the fine
            // control built above.
            ParseByonicString(byonicString);
        }

        public bool IsCompletedSelection()
        {
            return HasModificationAndTarget() && _fineControl.IsValidFineControlSelection();
        }

        public bool IsIncompleteSelectionDueToMissingFineControl()
        {
            // Both boxes must be non-blank before a missing fine control counts as the only gap.
            return HasModificationAndTarget() && !_fineControl.IsValidFineControlSelection();
        }

        public string GetByonicString()
        {
            // A known modification is written as its combo display string; typed text is trimmed.
            var modification = modificationComboBox.SelectedItem != null ? ((Modification)modificationComboBox.SelectedItem).ToComboBoxDisplayString() : modificationComboBox.Text.Trim();
            var target = targetComboBox.SelectedItem != null ? ((Target)targetComboBox.SelectedItem).ToByonicString() : targetComboBox.Text.Trim();
            return ByonicStringUtils.CreateByonicString(modification, target, _fineControl.GetByonicStringForFineControl(), _extra);
        }

        /// <summary>
        /// Selects the known modification and target the line names (a modification matches by
        /// name and mass), keeps what matches none as typed text, and sets the fine control.
        /// </summary>
        public void ParseByonicString(string byonicString)
        {
            _parsing = true;
            ByonicStringUtils.ParseByonicString(byonicString ?? "", out var mods, out var targets, out var fineControl, out _extra);
            ByonicStringUtils.ParseByonicModificationString(mods, out var name, out var deltaMass);
            // Mass text that Utils.ParseMass cannot read is compared as mass 0.
            var parsed = new Modification { Name = name, MonoisotopicDeltaMass = Utils.ParseMass(deltaMass) ?? 0 };
            var known = modificationComboBox.Items.Cast<Modification>().FirstOrDefault(m => Modification.AreApproximatelyEquivalentIgnoringStatus(m, parsed));
            modificationComboBox.SelectedItem = known;
            // Without a match the whole modification text stays, not just the parsed name.
            if (known == null)
                modificationComboBox.Text = mods;
            // This is called here because the selection handler returns early while parsing; the
            // target items must exist before the target text is matched.
            FillTargets();
            // Matched case-insensitively against each target's text form. This replaces any single
            // target FillTargets chose, and unmatched text stays typed.
            var target = targetComboBox.Items.Cast<Target>().FirstOrDefault(t => string.Equals(t.ToByonicString(), targets, StringComparison.OrdinalIgnoreCase));
            targetComboBox.SelectedItem = target;
            if (target == null)
                targetComboBox.Text = targets;
            if (string.IsNullOrWhiteSpace(byonicString))
                fineControlComboBox.SelectedIndex = -1;
            else
                _fineControl.ParseByonicStringForFineControl(fineControl);
            _fineControl.AdjustFineControlAndModMaxComboBoxesDisplay();
            _parsing = false;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private bool HasModificationAndTarget()
        {
            return !string.IsNullOrWhiteSpace(modificationComboBox.Text) && !string.IsNullOrWhiteSpace(targetComboBox.Text);
        }

        /// <summary>
        /// The targets of the chosen modification; a single one is chosen at once.
        /// </summary>
        private void FillTargets()
        {
            targetComboBox.Items.Clear();
            if (modificationComboBox.SelectedIndex < 0)
                return;
            var targets = new List<Target>();
            // The selected index indexes _modifications directly, which holds because both lists
            // share one order.
            foreach (var specificity in _modifications[modificationComboBox.SelectedIndex].specificity)
            {
                var target = new Target(specificity.position, new ExtendedAminoAcid(specificity.site ?? ""));
                // Specificities that Target.AreEquivalent judges equal give one item, the first
                // met.
                if (!targets.Any(t => Target.AreEquivalent(t, target)))
                    targets.Add(target);
            }
            targets.Sort(new Target.Comparer());
            targetComboBox.Items.AddRange(targets.ToArray());
            // Selecting the single target raises the target box's change handler, which OnChanged
            // mutes while parsing.
            if (targets.Count == 1)
                targetComboBox.SelectedIndex = 0;
        }

        private void OnChanged()
        {
            if (!_parsing)
                Changed?.Invoke(this, EventArgs.Empty);
        }

        private void modificationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // ParseByonicString calls FillTargets itself.
            if (_parsing)
                return;
            // Refilling clears any target chosen for the previous modification.
            FillTargets();
            OnChanged();
        }

        private void comboBox_Changed(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void fineControlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_parsing)
                return;
            _fineControl.AdjustFineControlAndModMaxComboBoxesDisplay();
            OnChanged();
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            var owner = Parent;
            while (!(owner is MirroredUIAndTextBox))
                owner = owner.Parent;
            ((MirroredUIAndTextBox)owner).DeleteMod(this);
        }
    }
}
