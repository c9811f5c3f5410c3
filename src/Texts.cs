/*
 * Holds the fixed texts of two dialogs: tank prompts in one class and price group prompts and
 * captions in the other.
 */
namespace EmuPSS
{
    /// <summary>
    /// Texts of DlgTanks
    /// </summary>
    internal static class Language
    {
        /// <summary>
        /// The {0} placeholder receives the tank number when the message is formatted.
        /// </summary>
        internal const string MsgRemoveTank = "確定要刪除儲罐 {0} 嗎？";
        internal const string CapDeleteTank = "刪除儲罐";
        internal const string MsgSelectTank = "新儲罐編號";
    }

    /// <summary>
    /// Texts of DlgPriceGroups
    /// </summary>
    internal static class Localization
    {
        /// <summary>
        /// The {0} placeholder receives the group number.
        /// </summary>
        internal const string GroupName = "Group {0}";
        internal const string MsgDeletePriceGroup = "Delete the selected price group?";
        internal const string CapDeletePriceGroup = "Delete price group";
        internal const string MsgNewPriceGroup = "New price group";
        internal const string MsgDiscardChanges = "All changes will be lost. Close anyway?";
        internal const string CapDiscardChanges = "Discard all changes";
    }
}
