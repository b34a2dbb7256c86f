/*
 * Drives a pair of combo boxes that together pick a modification mode and, for the "common >2"
 * mode, a maximum count from 3 to 12. It converts that pair to and from Byonic strings such as
 * "rare1" or "common5". The constructor captures the boxes' geometry,
 * InitializeFineControlAndModMaxComboBoxes fills both lists, and
 * AdjustFineControlAndModMaxComboBoxesDisplay relays them out around the current mode.
 * FineControlItem supplies each mode's display text and accepted strings; the first of these is
 * the one written out.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace LantaRa.ModificationUi
{
    public class FineControl
    {
        private readonly int _fineControlComboBoxWidthWide;
        private readonly int _fineControlComboBoxWidthNarrow;
        private readonly ComboBox _fineControlComboBox;
        private readonly ComboBox _modMaxComboBox;
        private readonly bool _haveStaticOption;

        public FineControl(ComboBox fineControlComboBox, ComboBox modMaxComboBox, bool haveStaticOption)
        {
            _fineControlComboBox = fineControlComboBox;
            _modMaxComboBox = modMaxComboBox;
            _haveStaticOption = haveStaticOption;
            // The pair shares the span from the mode box's left edge to the max box's right edge.
            // For example, left 10 and right 210 give wide 200 and narrow 150, so the max box gets
            // 50 pixels at x+150.
            _fineControlComboBoxWidthWide = _modMaxComboBox.Right - _fineControlComboBox.Left;
            _fineControlComboBoxWidthNarrow = _fineControlComboBoxWidthWide * 3 / 4;
        }

        public string GetByonicStringForFineControl()
        {
            // The max box is passed through so that the ">2" mode can build "commonN". The result
            // is "" when no mode is selected, or when ">2" is selected with no count chosen.
            return _fineControlComboBox.SelectedItem != null ? ((FineControlItem)_fineControlComboBox.SelectedItem).ToByonicString(_modMaxComboBox) : "";
        }

        public bool IsValidFineControlSelection()
        {
            // Because validity means a non-empty string, ">2" without a chosen count counts as
            // invalid.
            return !string.IsNullOrEmpty(GetByonicStringForFineControl());
        }

        public bool ParseByonicStringForFineControl(string str)
        {
            // Every candidate string is lowercase, so " Rare " still matches "rare".
            str = str.Trim().ToLower();
            
            // maybe it's fixed, rare1, etc.
            foreach (FineControlItem.FineControlEnum x in Enum.GetValues(typeof(FineControlItem.FineControlEnum)))
            {
                // Built without the max box, the ">2" item yields only "", which the empty check
                // skips. As a result, a bare "common" matches Common1 here before the prefix test
                // below runs.
                FineControlItem fineControlItem = new FineControlItem();
                fineControlItem.Value = x;
                foreach (string y in fineControlItem.GetValidByonicStrings())
                {
                    if (!string.IsNullOrEmpty(y) && y == str)
                    {
                        // If "fixed" matches but the list holds no Fixed item, the selection is
                        // cleared and true is still returned.
                        SetAsSelectedInFineControlComboBox(x);
                        return true;
                    }
                }
            }

            // maybe it's "commonN" where N is an integer
            if (str.StartsWith("common".ToLower()))
            {
                string suffix = str.Substring("common".Length);
                if (int.TryParse(suffix, out int iSuffix))
                {
                    SetAsSelectedInFineControlComboBox(FineControlItem.FineControlEnum.CommonGreaterThan2);
                    SetAsSelectedInModMaxComboBox(iSuffix);
                    return true;
                }
            }

            // didn't find it
            SetAsSelectedInFineControlComboBox(FineControlItem.FineControlEnum.CommonGreaterThan2);
            return false;
        }

        public void InitializeFineControlAndModMaxComboBoxes()
        {
            _fineControlComboBox.Items.Clear();
            _modMaxComboBox.Items.Clear();

            // Fixed is offered only when the static option was requested.
            if (_haveStaticOption)
            {
                _fineControlComboBox.Items.Add(new FineControlItem { Value = FineControlItem.FineControlEnum.Fixed });
            }

            _fineControlComboBox.Items.Add(new FineControlItem { Value = FineControlItem.FineControlEnum.Rare1 });
            _fineControlComboBox.Items.Add(new FineControlItem { Value = FineControlItem.FineControlEnum.Rare2 });
            _fineControlComboBox.Items.Add(new FineControlItem { Value = FineControlItem.FineControlEnum.Common1 });
            _fineControlComboBox.Items.Add(new FineControlItem { Value = FineControlItem.FineControlEnum.Common2 });
            _fineControlComboBox.Items.Add(new FineControlItem { Value = FineControlItem.FineControlEnum.CommonGreaterThan2 });

            // The counts are stored as boxed ints, and SetAsSelectedInModMaxComboBox relies on
            // that when it unboxes them in its foreach.
            for (int i = 3; i <= 12; i++)
            {
                _modMaxComboBox.Items.Add(i);
            }

            // Both lists were just cleared, so nothing is selected and the wide layout with a
            // hidden max box applies.
            AdjustFineControlAndModMaxComboBoxesDisplay();
        }

        public void AdjustFineControlAndModMaxComboBoxesDisplay()
        {
            if (_fineControlComboBox.SelectedItem != null && ((FineControlItem)_fineControlComboBox.SelectedItem).Value == FineControlItem.FineControlEnum.CommonGreaterThan2)
            {
                _fineControlComboBox.Width = _fineControlComboBoxWidthNarrow;
                _modMaxComboBox.Visible = true;
                // The max box sits directly to the right of the narrowed mode box and fills the
                // remaining width.
                _modMaxComboBox.Location = new System.Drawing.Point(_fineControlComboBox.Location.X + _fineControlComboBoxWidthNarrow, _fineControlComboBox.Location.Y);
                _modMaxComboBox.Width = _fineControlComboBoxWidthWide - _fineControlComboBoxWidthNarrow;
            }
            else
            {
                _fineControlComboBox.Width = _fineControlComboBoxWidthWide;
                _modMaxComboBox.Visible = false;
                // Clearing the hidden count means that switching back to ">2" leaves the selection
                // invalid until a count is picked again.
                _modMaxComboBox.SelectedIndex = -1;
            }
        }

        /// <summary>
        /// Matching is by enum value, not by instance. When nothing matches, the selection is
        /// cleared.
        /// </summary>
        private void SetAsSelectedInFineControlComboBox(FineControlItem.FineControlEnum fineControlEnum)
        {
            foreach (FineControlItem fineControlItem in _fineControlComboBox.Items)
            {
                if (fineControlItem.Value == fineControlEnum)
                {
                    _fineControlComboBox.SelectedItem = fineControlItem;
                    return;
                }
            }
            _fineControlComboBox.SelectedIndex = -1;
        }

        private void SetAsSelectedInModMaxComboBox(int i)
        {
            foreach (int modMax in _modMaxComboBox.Items)
            {
                if (modMax == i)
                {
                    _modMaxComboBox.SelectedItem = modMax;
                    return;
                }
            }
            _modMaxComboBox.SelectedIndex = -1;
        }
    }

    public class FineControlItem
    {
        public enum FineControlEnum
        {
            Fixed,
            Rare1,
            Rare2,
            Common1,
            Common2,
            CommonGreaterThan2
        }

        public FineControlEnum Value { get; set; }

        /// <summary>
        /// ComboBox shows each item's ToString, so this supplies the list text.
        /// </summary>
        public override string ToString()
        {
            return ToComboBoxDisplayString();
        }

        public string ToComboBoxDisplayString()
        {
            switch (Value)
            {
                case FineControlEnum.Fixed:
                    return Common.Globals.GetStaticText();
                case FineControlEnum.Rare1:
                    return Common.Globals.GetDynamicText() + " - rare 1";
                case FineControlEnum.Rare2:
                    return Common.Globals.GetDynamicText() + " - rare 2";
                case FineControlEnum.Common1:
                    return Common.Globals.GetDynamicText() + " - common 1";
                case FineControlEnum.Common2:
                    return Common.Globals.GetDynamicText() + " - common 2";
                case FineControlEnum.CommonGreaterThan2:
                    return Common.Globals.GetDynamicText() + " - common >2";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The first entry is the form written out; later entries are aliases accepted when
        /// parsing, so "rare" reads as Rare1 and "common" as Common1.
        /// </summary>
        public string[] GetValidByonicStrings(System.Windows.Forms.ComboBox modMaxComboBox = null)
        {
            switch (Value)
            {
                case FineControlEnum.Fixed:
                    return new[] { "fixed" };
                case FineControlEnum.Rare1:
                    return new[] { "rare1", "rare" };
                case FineControlEnum.Rare2:
                    return new[] { "rare2" };
                case FineControlEnum.Common1:
                    return new[] { "common1", "common" };
                case FineControlEnum.Common2:
                    return new[] { "common2" };
                case FineControlEnum.CommonGreaterThan2:
                    // For example, a selected count of 7 gives "common7". Without a box or a
                    // selection the result is "".
                    return new[] { modMaxComboBox != null && modMaxComboBox.SelectedItem != null ? "common" + modMaxComboBox.SelectedItem?.ToString() : "" };
                default:
                    return new[] { "" };
            }
        }

        public string ToByonicString(System.Windows.Forms.ComboBox modMaxComboBox = null)
        {
            // The first valid string is the canonical form.
            return GetValidByonicStrings(modMaxComboBox)[0];
        }
    }
}
