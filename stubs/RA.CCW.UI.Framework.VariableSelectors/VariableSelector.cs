// Stand-in for the IDE's variable selector dialog: lists the variables of the resource (name and type) and hands out
// the one the user picks (null: the user cancels).
namespace RA.CCW.UI.Framework.VariableSelectors
{
    using System.Windows.Forms;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using TorvaZa.GarriTia.CCWUtilities;

    /// <summary>
    /// The variable selector service: a modal dialog owned by the main window.
    /// </summary>
    public class VariableSelector : IWbVariableSelectorManagerEx
    {
        public object ShowSelectionDialog(IAcfResource resource, object filter, bool allowElements, WbVisibleGridType visibleGrids)
        {
            using (var dialog = new Form { Text = "Select Variable", Width = 400, Height = 400, StartPosition = FormStartPosition.CenterParent, ShowInTaskbar = false })
            {
                var variables = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
                variables.Columns.Add("Name", 220);
                variables.Columns.Add("Data Type", 120);
                foreach (IAcfVariable variable in resource.Variables)
                {
                    variables.Items.Add(new ListViewItem(new[] { variable.Name, variable.DataType.StandardDataType.ToString() }) { Tag = variable });
                }

                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                dialog.Controls.Add(variables);
                dialog.Controls.Add(buttons);
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                bool picked = dialog.ShowDialog(MainWindowWrapper.GetMainWindow()) == DialogResult.OK && variables.SelectedItems.Count == 1;
                return picked ? variables.SelectedItems[0].Tag : null;
            }
        }
    }
}
