using System.Windows.Forms;

namespace LantaRa.PeakFilteringUi
{
    /// <summary>
    /// Edits the peak filtering text as it is.
    /// </summary>
    public partial class PeakFilteringForm : Form
    {
        public PeakFilteringForm()
        {
            InitializeComponent();
        }

        public string PeakFilteringText
        {
            get { return peakFilteringTextBox.Text; }
            set { peakFilteringTextBox.Text = value; }
        }
    }
}
