// Stand-in for the IDE's dialog service: keeps the errors it was asked to show and answers file dialogs with the
// file the user chooses (null: the user cancels).
namespace RA.CCW.UI.Framework.DialogServices
{
    using System.Collections.Generic;

    /// <summary>
    /// The dialog service of the IDE.
    /// </summary>
    public class DialogService : IDialogService, SDialogService
    {
        public DialogService()
        {
            Errors = new List<string>();
        }

        /// <summary>
        /// The error messages shown, oldest first.
        /// </summary>
        public IList<string> Errors { get; private set; }

        /// <summary>
        /// The file the user chooses in the next file dialogs.
        /// </summary>
        public string ChosenFile { get; set; }

        public void ShowError(string message)
        {
            Errors.Add(message);
        }

        public string ShowOpenFileDialog(string filter)
        {
            return ChosenFile;
        }

        public string ShowSaveFileDialog(string filter)
        {
            return ChosenFile;
        }
    }
}
