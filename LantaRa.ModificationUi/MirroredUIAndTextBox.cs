/*
 * Keeps a scrolling panel of modification or glycan editor rows and a multiline text box in step,
 * with one Byonic-syntax line per completed row. Init must run before anything else: it builds the
 * designer controls, puts a header at panel control index 0 and adds a trailing row for new input.
 * Each row's Changed event stores that row's string and rewrites the whole text. Text written from
 * outside is parsed back line by line, adding, reparsing or removing rows. _byonicModificationList
 * and modsContainerPanel.Controls run in parallel, offset by the header, so list entry i is
 * control i + 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using LantaRa.ModificationUi.Common;
using Unimod;

namespace LantaRa.ModificationUi
{
    public partial class MirroredUIAndTextBox : UserControl
    {
        /// <summary>
        /// Pairs a row with the last Byonic string recorded for it; text-box lines are compared
        /// with this string to decide whether the row must reparse.
        /// </summary>
        private class ByonicModificationInfoAndString
        {
            public IModificationInfo ModificationInfo { get; set; }
            public string ByonicString { get; set; }
        }

        /// <summary>
        /// Null here makes both factory methods build glycan rows instead of modification rows.
        /// </summary>
        private List<mod_t> _modifications;
        private bool _glycanDB;

        /// <summary>
        /// Kept in row order; AddModInfoControlIfNeeded keeps the last entry as a row whose
        /// selection is not yet complete.
        /// </summary>
        private readonly List<ByonicModificationInfoAndString> _byonicModificationList = new List<ByonicModificationInfoAndString>();

        /// <summary>
        /// True only while SetEditableTextBoxDoNotTriggerTextChangedEvent writes the text, so that
        /// write is not parsed back into the rows.
        /// </summary>
        private bool _disableEditableTextBoxTextChanged;

        private const int XStart = 10;
        private const int YStart = 6;
        /// <summary>
        /// Row i sits at Y = YStart + 20 + i * 30 before scroll, so row 2 lands at 6 + 20 + 60 =
        /// 86.
        /// </summary>
        private const int YSpacingBetweenModInfoControls = 30;
        private const int YSpacingBetweenHeaderAndModInfoControls = 20;

        /// <summary>
        /// Builds no child controls; they stay null until Init calls InitializeComponent.
        /// </summary>
        public MirroredUIAndTextBox()
        {
        }

        public void Init(string title, List<mod_t> modifications, bool glycanDB)
        {
            InitializeComponent();
            titleLabel.Text = title;
            _modifications = modifications;
            _glycanDB = glycanDB;
            var byonicModificationInfoHeader = MakeNewByonicModificationInfoHeader();
            byonicModificationInfoHeader.Location = new Point(XStart, YStart);
            modsContainerPanel.Controls.Add(byonicModificationInfoHeader);
            // The list is still empty here, so this always adds the first blank row.
            AddModInfoControlIfNeeded();
            toolTipTextBox.SetToolTip(editableTextBox,
                "This text box is populated from the entries above. \n" +
                "You can also type or paste in here using the \n" +
                "Byonic-specific syntax.");
        }

        public string GetText()
        {
            return editableTextBox.Text;
        }

        /// <summary>
        /// The flag is clear here, so TextChanged fires and the new text is parsed into rows.
        /// </summary>
        public void SetText(string text)
        {
            editableTextBox.Text = text;
        }

        /// <summary>
        /// modInfo must be a row of this control; otherwise the index is -1 and RemoveAt throws.
        /// Rows below the deleted one move up by one spacing. For example, deleting list entry 1
        /// (control 2) shifts controls 3 and later, and then control 2 is removed.
        /// </summary>
        public void DeleteMod(IModificationInfo modInfo)
        {
            var index = GetIndexInModList(modInfo);
            _byonicModificationList.RemoveAt(index);
            for (int i = index + 2; i < modsContainerPanel.Controls.Count; i++)
            {
                modsContainerPanel.Controls[i].Location = new Point(modsContainerPanel.Controls[i].Location.X,
                    modsContainerPanel.Controls[i].Location.Y - YSpacingBetweenModInfoControls);
            }
            modsContainerPanel.Controls.RemoveAt(index + 1);
            ((Control)modInfo).Dispose();
            AddModInfoControlIfNeeded();
            // Rewrites the text from the stored strings without reparsing it.
            SetEditableTextBoxDoNotTriggerTextChangedEvent();
        }

        /// <summary>
        /// Checks only the trailing row, the one still being filled in.
        /// </summary>
        public bool IsIncompleteSelectionDueToMissingFineControl()
        {
            return _byonicModificationList.Last().ModificationInfo.IsIncompleteSelectionDueToMissingFineControl();
        }

        /// <summary>
        /// Matches by reference and returns -1 when the row is not in the list.
        /// </summary>
        private int GetIndexInModList(IModificationInfo modInfo)
        {
            for (int i = 0; i < _byonicModificationList.Count; i++)
            {
                if (_byonicModificationList[i].ModificationInfo == modInfo)
                {
                    return i;
                }
            }
            return -1;
        }

        private void AddModInfoControlIfNeeded()
        {
            // The Count check comes first, so Last() is never called on an empty list.
            if (_byonicModificationList.Count == 0 || _byonicModificationList.Last().ModificationInfo.IsCompletedSelection())
            {
                AddModInfoControl();
            }
        }

        private void AddModInfoControl(string byonicString = "")
        {
            var newInfo = MakeNewByonicModificationInfo(byonicString);
            // Positions in an AutoScroll panel are relative to the visible area, so the scroll
            // offsets are subtracted. For example, the third row with the panel scrolled down 40
            // gets Y = 86 - 40 = 46.
            newInfo.Location = new Point(XStart - modsContainerPanel.HorizontalScroll.Value, YStart + YSpacingBetweenHeaderAndModInfoControls + _byonicModificationList.Count * YSpacingBetweenModInfoControls - modsContainerPanel.VerticalScroll.Value);
            var newModInfo = (IModificationInfo)newInfo;
            newModInfo.Changed += ModInfoChanged;
            modsContainerPanel.Controls.Add(newInfo);
            _byonicModificationList.Add(new ByonicModificationInfoAndString{ModificationInfo = newModInfo, ByonicString = byonicString});
        }

        private void ModInfoChanged(object sender, EventArgs e)
        {
            // A new row goes to the end of the list, so the index lookup for the sender below is
            // unaffected.
            AddModInfoControlIfNeeded();
            var modInfo = (IModificationInfo)sender;
            _byonicModificationList[GetIndexInModList(modInfo)].ByonicString = modInfo.GetByonicString();
            SetEditableTextBoxDoNotTriggerTextChangedEvent();
        }

        private void SetEditableTextBoxDoNotTriggerTextChangedEvent()
        {
            var stringBuilder = new StringBuilder();
            // Stops before the last entry, which is the incomplete trailing row. Two finished rows
            // "A" and "B" give "A", newline, "B", newline.
            for (int i = 0; i < _byonicModificationList.Count - 1; i++)
            {
                stringBuilder.Append(_byonicModificationList[i].ByonicString);
                stringBuilder.Append(Environment.NewLine);
            }
            _disableEditableTextBoxTextChanged = true;
            editableTextBox.Text = stringBuilder.ToString();
            _disableEditableTextBoxTextChanged = false;
        }

        private void editableTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!_disableEditableTextBoxTextChanged)
            {
                var lines = Utils.SplitIntoLines(editableTextBox.Text);
                modsContainerPanel.SuspendLayout();
                for (int i = 0; i < lines.Length; i++)
                {
                    var line = lines[i];
                    if (i < _byonicModificationList.Count)
                    {
                        var existing = _byonicModificationList[i];
                        // Reparses only lines that differ from the stored string, so rows whose
                        // line is unchanged keep their state.
                        if (line != existing.ByonicString) // text box didn't originate from us. parse string.
                        {
                            existing.ByonicString = line;
                            existing.ModificationInfo.ParseByonicString(line);
                        }
                    }
                    else
                    {
                        AddModInfoControl(line);
                    }
                }
                // Keeps the header plus one control per line, that is control indices 0 to
                // lines.Length, and disposes the rest.
                for (int i = modsContainerPanel.Controls.Count - 1; i > lines.Length; i--)
                {
                    var removedRow = modsContainerPanel.Controls[i];
                    modsContainerPanel.Controls.RemoveAt(i);
                    removedRow.Dispose();
                }
                // Trims the list to the line count so it matches the panel again before a trailing
                // row is added.
                _byonicModificationList.RemoveRange(lines.Length, _byonicModificationList.Count - lines.Length);
                AddModInfoControlIfNeeded();
                modsContainerPanel.ResumeLayout();
            }
        }

        private UserControl MakeNewByonicModificationInfoHeader()
        {
            // Picks the header type on the same null test that MakeNewByonicModificationInfo uses,
            // so the header and rows always match.
            return _modifications != null ? (UserControl)new ByonicModificationInfoHeader() : new ByonicGlycanInfoHeader(_glycanDB ? "Glycan database" : "Glycan");
        }

        private UserControl MakeNewByonicModificationInfo(string byonicString)
        {
            return _modifications != null ? (UserControl)new ByonicModificationInfo(byonicString, _modifications) : new ByonicGlycanInfo(byonicString, _glycanDB);
        }
    }
}
