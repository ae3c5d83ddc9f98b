// Stand-in for the IDE's variable selector dialog: hands out the variable the user picks (null: the user cancels).
namespace RA.CCW.UI.Framework.VariableSelectors
{
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Workbench.Aam.Dictionary;

    /// <summary>
    /// The variable selector service; <see cref="Pick"/> is what the user chooses in the next dialogs.
    /// </summary>
    public class VariableSelector : IWbVariableSelectorManagerEx
    {
        public AcfVariable Pick { get; set; }

        /// <summary>
        /// How many times the dialog was shown.
        /// </summary>
        public int ShownCount { get; private set; }

        public object ShowSelectionDialog(IAcfResource resource, object filter, bool allowElements, WbVisibleGridType visibleGrids)
        {
            ShownCount++;
            return Pick;
        }
    }
}
