// Stand-in for the IDE's variable selector: the modal dialog in which the user picks a variable of the resource.
namespace ISaGRAF.Workbench.Aam.Dictionary
{
    using ISaGRAF.Acf.Control;

    /// <summary>
    /// Shows the variable selector.
    /// </summary>
    public interface IWbVariableSelectorManager
    {
        /// <summary>
        /// Shows the dialog and returns the picked variable access, or null when the user cancels.
        /// </summary>
        object ShowSelectionDialog(IAcfResource resource, object filter, bool allowElements, WbVisibleGridType visibleGrids);
    }

    /// <summary>
    /// The variable lists the selector shows.
    /// </summary>
    public enum WbVisibleGridType
    {
        None = 0,
        Local = 1,
        Global = 2,
        System = 4,
        All = Local | Global | System
    }
}
