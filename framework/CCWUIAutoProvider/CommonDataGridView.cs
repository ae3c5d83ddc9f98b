namespace TorvaZa.GarriTia.CCWUIAutoProvider
{
    using System.Windows.Forms;

    /// <summary>
    /// The data grid of the WinForms pages: a DataGridView that tells the page which command key it processes
    /// (e.g. Enter, which the grid itself uses to move to the next row).
    /// </summary>
    public class CommonDataGridView : DataGridView
    {
        public delegate void ProcessToKeyHandler(Keys keyData);

        public event ProcessToKeyHandler OnProcessToKeyHandler;

        protected override bool ProcessDialogKey(Keys keyData)
        {
            OnProcessToKeyHandler?.Invoke(keyData);
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            OnProcessToKeyHandler?.Invoke(e.KeyData);
            return base.ProcessDataGridViewKey(e);
        }
    }
}
