// Stand-in for the IDE variable selector's choice of variable lists, as the IDE's UI framework names it.
namespace RA.CCW.UI.Framework
{
    using ISaGRAF.Workbench.Aam.Dictionary;

    /// <summary>
    /// The variable lists the selector shows; the values are those of <see cref="WbVisibleGridType"/>.
    /// </summary>
    public enum GenericVariableSelectorGridView
    {
        All_Data = WbVisibleGridType.All
    }
}
