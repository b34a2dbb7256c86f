using System;
using System.Drawing;
using System.Windows.Forms;
using LantaRa.ModificationUi.Common;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// The glycans dialog: one row per line of the glycan text, choosing among the glycan
    /// databases that come with the text.
    /// </summary>
    public partial class ByonicGlycanSelection : Form
    {
        /// <summary>
        /// text: the glycan lines with the glycan databases as config, "|db1|db2|" (IOUtils).
        /// left and top place the dialog; -1 keeps the default place.
        /// </summary>
        public ByonicGlycanSelection(string text, bool proteomeDiscoverer_2_0, bool proteomeDiscoverer_1_4, int left, int top)
        {
            Globals.ProteomeDiscoverer_2_0 = proteomeDiscoverer_2_0;
            Globals.ProteomeDiscoverer_1_4 = proteomeDiscoverer_1_4;
            InitializeComponent();
            if (left != -1 && top != -1)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(left, top);
            }

            IOUtils.SeparateTextAndConfig(text, out var glycanText, out var config);
            Globals.GlycanDBs = config.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            mirroredUIAndTextBox.Init("Glycans: choose in the rows or type in the text syntax.", null, Globals.GlycanDBs.Length > 0);
            mirroredUIAndTextBox.SetText(glycanText);
        }

        public string GetText()
        {
            return mirroredUIAndTextBox.GetText();
        }
    }
}
