// Stand-in for the IDE's dialog service: shows errors in a message box and lets the user choose files in the standard
// file dialogs, owned by the main window (null: the user cancels).
namespace RA.CCW.UI.Framework.DialogServices
{
    using System.Windows.Forms;
    using TorvaZa.GarriTia.CCWUtilities;

    /// <summary>
    /// The dialog service of the IDE.
    /// </summary>
    public class DialogService : IDialogService, SDialogService
    {
        public void ShowError(string message)
        {
            MessageBox.Show(MainWindowWrapper.GetMainWindow(), message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public string ShowOpenFileDialog(string filter)
        {
            return ShowFileDialog(new OpenFileDialog(), filter);
        }

        public string ShowSaveFileDialog(string filter)
        {
            return ShowFileDialog(new SaveFileDialog(), filter);
        }

        /// <summary>
        /// Shows the file dialog with the filter given; the chosen path, or null when the user cancels.
        /// </summary>
        private static string ShowFileDialog(FileDialog dialog, string filter)
        {
            using (dialog)
            {
                dialog.Filter = filter;
                return dialog.ShowDialog(MainWindowWrapper.GetMainWindow()) == DialogResult.OK ? dialog.FileName : null;
            }
        }
    }
}
