/*
 * Shows the column captions over modification rows with their tooltips. The public constructor
 * supplies the modification caption and tooltips; the protected one lets a derived header
 * substitute its own caption and tooltip texts.
 */
using System.Windows.Forms;
using LantaRa.ModificationUi.Common;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// The column captions over the modification rows.
    /// </summary>
    public partial class ByonicModificationInfoHeader : UserControl
    {
        public ByonicModificationInfoHeader()
            : this("Modification", Globals.GetToolTipTextModificationComboBox(), Globals.GetToolTipTextModificationFineControlComboBox())
        {
        }

        protected ByonicModificationInfoHeader(string caption, string captionToolTip, string fineControlToolTip)
        {
            InitializeComponent();
            modificationLabel.Text = caption;
            toolTip.SetToolTip(modificationLabel, captionToolTip);
            toolTip.SetToolTip(fineControlLabel, fineControlToolTip);
        }
    }
}
