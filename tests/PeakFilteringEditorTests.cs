/*
 * Opens the peak-filtering editor through ModalDialogs.Run. It checks that the editor shows the
 * passed text in its only TextBox, returns the edited text on OK, and returns the original text on
 * Cancel, even though the box was changed.
 */
using System.Linq;
using System.Windows.Forms;
using LantaRa.Example;
using LantaRa.Nodes;
using Xunit;

namespace LantaRa.Tests
{
    public class PeakFilteringEditorTests
    {
        [Fact]
        public void PeakFilteringEditorGivesBackTheEditedTextOnOkAndTheOldOnCancel()
        {
            var shown = "";
            var edited = ModalDialogs.Run(() => Program.EditParameter(typeof(PeakFilteringEditorExtension), "min 5 peaks"), form =>
            {
                var textBox = form.Controls.OfType<TextBox>().Single();
                shown = textBox.Text;
                textBox.Text = "min 8 peaks, 0.02 m/z";
                form.AcceptButton.PerformClick();
            });
            Assert.Equal("min 5 peaks", shown);
            Assert.Equal("min 8 peaks, 0.02 m/z", edited);

            var cancelled = ModalDialogs.Run(() => Program.EditParameter(typeof(PeakFilteringEditorExtension), "min 5 peaks"), form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = "discarded";
                // Cancel discards the edit, so the original value comes back.
                form.CancelButton.PerformClick();
            });
            Assert.Equal("min 5 peaks", cancelled);
        }
    }
}
