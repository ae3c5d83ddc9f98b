// Stand-in for the IDE's dialog service: shows messages and file dialogs for the pages.
namespace RA.CCW.UI.Framework.DialogServices
{
    /// <summary>
    /// Shows the messages and file dialogs of a page on behalf of its view model.
    /// </summary>
    public interface IDialogService
    {
        /// <summary>
        /// Shows an error message.
        /// </summary>
        void ShowError(string message);

        /// <summary>
        /// Asks to choose a file to open; null when cancelled.
        /// </summary>
        string ShowOpenFileDialog(string filter);

        /// <summary>
        /// Asks to choose a file to save to; null when cancelled.
        /// </summary>
        string ShowSaveFileDialog(string filter);
    }

    /// <summary>
    /// The identity under which the IDE serves <see cref="IDialogService"/>.
    /// </summary>
    public interface SDialogService
    {
    }
}
