using System;
using System.Drawing;
using System.Windows.Forms;
using LantaRa.ModificationUi.Common;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// The modifications dialog: one row per line of the modification text, choosing among the
    /// known modifications that come with the text, and below it the custom text, which is kept
    /// as typed.
    /// </summary>
    public partial class ByonicModificationSelection : Form
    {
        /// <summary>
        /// text: the modification lines, optionally followed by the custom-text separator and the
        /// custom text, with the known modifications as config (IOUtils). left and top place the
        /// dialog; -1 keeps the default place.
        /// </summary>
        public ByonicModificationSelection(string text, bool proteomeDiscoverer_2_0, bool proteomeDiscoverer_1_4, int left, int top)
        {
            Globals.ProteomeDiscoverer_2_0 = proteomeDiscoverer_2_0;
            Globals.ProteomeDiscoverer_1_4 = proteomeDiscoverer_1_4;
            InitializeComponent();
            if (left != -1 && top != -1)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(left, top);
            }

            IOUtils.SeparateTextAndModifications(text, out var modificationText, out var modifications);
            ByonicStringUtils.SeparateUITextVsFineControlSyntaxText(modificationText, out var uiText, out var customText);
            mirroredUIAndTextBox.Init("Modifications: choose in the rows or type in the text syntax.", modifications, false);
            mirroredUIAndTextBox.SetText(uiText);
            customTextBox.Text = customText;
        }

        /// <summary>
        /// The rows' lines, then the separator and the custom text if there is any.
        /// </summary>
        public string GetText()
        {
            var text = mirroredUIAndTextBox.GetText();
            if (string.IsNullOrWhiteSpace(customTextBox.Text))
                return text;
            return Utils.RemoveTrailingBlankLines(text) + Globals.CustomModTextSeparator + Environment.NewLine + customTextBox.Text;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            if (mirroredUIAndTextBox.IsIncompleteSelectionDueToMissingFineControl())
            {
                MessageBox.Show("The last modification has no fine control yet. Choose one, or delete the modification.", "Incomplete modification");
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
