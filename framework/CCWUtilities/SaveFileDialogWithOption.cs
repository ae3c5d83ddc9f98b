namespace TorvaZa.GarriTia.CCWUtilities
{
    using System.Windows.Forms;

    /// <summary>
    /// A save-as dialog that also asks whether the saved file should be opened afterwards.
    /// </summary>
    public class SaveFileDialogWithOption
    {
        public string DefaultExt { get; set; }

        public string Filter { get; set; }

        /// <summary>
        /// The folder the dialog starts in.
        /// </summary>
        public string InitDir { get; set; }

        /// <summary>
        /// The file name proposed, and after OK the full path chosen.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// After OK: whether the user wants the saved file opened.
        /// </summary>
        public bool OpenAfterSave { get; private set; }

        public DialogResult ShowDialog(IWin32Window owner)
        {
            OpenAfterSave = false;
            using (var dialog = new SaveFileDialog())
            {
                dialog.DefaultExt = DefaultExt;
                dialog.Filter = Filter;
                dialog.InitialDirectory = InitDir;
                dialog.FileName = FileName;
                dialog.OverwritePrompt = true;
                DialogResult result = dialog.ShowDialog(owner);
                if (result == DialogResult.OK)
                {
                    FileName = dialog.FileName;
                    OpenAfterSave = MessageBox.Show(owner, "Open the file after saving?", dialog.Title ?? string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                }

                return result;
            }
        }
    }
}
