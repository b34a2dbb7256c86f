/*
 * Keeps one glycan row in step with one line of the text syntax. The constructor wraps the two
 * fine-control combo boxes in a FineControl, shows the fixed target in the label, lists the global
 * glycan databases in database mode, then parses the given line. ParseByonicString fills the
 * controls from a line, and GetByonicString rebuilds a line from them, with _extra carried between
 * the two. While _parsing is set, the control handlers raise no Changed, so each parse ends with a
 * single Changed.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using LantaRa.ModificationUi.Common;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// One glycan row: the glycan (a glycan database in database mode, else typed), the N-glycan
    /// target, its fine control and a delete button. The row reads and writes one line of the
    /// Byonic syntax, "glycan @ NGlycan | fine control".
    /// </summary>
    public partial class ByonicGlycanInfo : UserControl, IModificationInfo
    {
        private readonly FineControl _fineControl;
        /// <summary>
        /// This is the target every line from this row carries. The target read from a line is
        /// discarded, so a parsed line's own target never reaches the output.
        /// </summary>
        private readonly ExtendedAminoAcid _target = new ExtendedAminoAcid("", true);
        /// <summary>
        /// Holds what ByonicStringUtils returns as extra from the last parsed line, passed back
        /// unchanged into each CreateByonicString call.
        /// </summary>
        private string _extra = "";
        private bool _parsing;

        public event EventHandler Changed;

        public ByonicGlycanInfo(string byonicString, bool glycanDB)
        {
            InitializeComponent();
            _fineControl = new FineControl(fineControlComboBox, modMaxComboBox, false);
            _fineControl.InitializeFineControlAndModMaxComboBoxes();
            targetLabel.Text = _target.ToComboBoxDisplayString();
            // Without databases the glycan box has no items, so every parsed glycan stays as typed
            // text.
            if (glycanDB && Globals.GlycanDBs != null)
                glycanComboBox.Items.AddRange(Globals.GlycanDBs.Select(db => (object)new GlycanDB { FilePath = db }).ToArray());
            ParseByonicString(byonicString);
        }

        public bool IsCompletedSelection()
        {
            // The target is fixed, so only a non-blank glycan and a valid fine control are needed.
            return !string.IsNullOrWhiteSpace(glycanComboBox.Text) && _fineControl.IsValidFineControlSelection();
        }

        public bool IsIncompleteSelectionDueToMissingFineControl()
        {
            return !string.IsNullOrWhiteSpace(glycanComboBox.Text) && !_fineControl.IsValidFineControlSelection();
        }

        public string GetByonicString()
        {
            var glycan = glycanComboBox.SelectedItem != null ? ((GlycanDB)glycanComboBox.SelectedItem).ToByonicString() : glycanComboBox.Text.Trim();
            return ByonicStringUtils.CreateByonicString(glycan, _target.ToByonicString(), _fineControl.GetByonicStringForFineControl(), _extra);
        }

        /// <summary>
        /// Selects the glycan database the line names, keeps any other glycan as typed text, and
        /// sets the fine control.
        /// </summary>
        public void ParseByonicString(string byonicString)
        {
            _parsing = true;
            ByonicStringUtils.ParseByonicString(byonicString ?? "", out var glycan, out _, out var fineControl, out _extra);
            var filePath = GlycanDB.ParseFilePathFromByonicString(glycan);
            // A null filePath, when the glycan names no database, matches no item and leaves the
            // glycan as text.
            var glycanDB = glycanComboBox.Items.Cast<GlycanDB>().FirstOrDefault(db => filePath != null && db.FilePath == filePath);
            glycanComboBox.SelectedItem = glycanDB;
            if (glycanDB == null)
                glycanComboBox.Text = glycan;
            // A blank line clears the fine control rather than parsing an empty one.
            if (string.IsNullOrWhiteSpace(byonicString))
                fineControlComboBox.SelectedIndex = -1;
            else
                _fineControl.ParseByonicStringForFineControl(fineControl);
            _fineControl.AdjustFineControlAndModMaxComboBoxesDisplay();
            _parsing = false;
            Changed?.Invoke(this, EventArgs.Empty);
        }

        private void comboBox_Changed(object sender, EventArgs e)
        {
            if (!_parsing)
                Changed?.Invoke(this, EventArgs.Empty);
        }

        private void fineControlComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_parsing)
                return;
            _fineControl.AdjustFineControlAndModMaxComboBoxesDisplay();
            Changed?.Invoke(this, EventArgs.Empty);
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
