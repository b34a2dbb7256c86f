using LantaRa.ModificationUi.Common;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// The column captions over the glycan rows; the first names the glycan column.
    /// </summary>
    public class ByonicGlycanInfoHeader : ByonicModificationInfoHeader
    {
        public ByonicGlycanInfoHeader(string caption)
            : base(caption, null, Globals.GetToolTipTextGlycanFineControlComboBox())
        {
        }
    }
}
