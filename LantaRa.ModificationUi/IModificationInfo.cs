using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using Unimod;

namespace LantaRa.ModificationUi
{
    /// <summary>
    /// Shared contract for modification-selection screens, letting callers check completeness,
    /// round-trip the Byonic text form, and listen for edits without knowing the concrete screen.
    /// </summary>
    public interface IModificationInfo
    {
        /// <summary>
        /// Checks if the current selection is complete (e.g., all parameters needed are filled, etc.
        /// </summary>
        bool IsCompletedSelection();
        bool IsIncompleteSelectionDueToMissingFineControl();
        string GetByonicString();
        /// <summary>
        /// This is to programmatically update the UI and the internal structures, while also raising the "Changed" event.
        /// </summary>
        void ParseByonicString(string byonicString);

        /// <summary>
        /// Raised when the selection changes, including changes made through ParseByonicString.
        /// </summary>
        event EventHandler Changed;
    }

}
