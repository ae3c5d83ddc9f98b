// Stand-in for the IDE's extended variable selector service (the one the DNP3 pages ask the IDE for).
namespace RA.CCW.UI.Framework.VariableSelectors
{
    using ISaGRAF.Workbench.Aam.Dictionary;

    /// <summary>
    /// The variable selector of the IDE, as the DNP3 pages use it.
    /// </summary>
    public interface IWbVariableSelectorManagerEx : IWbVariableSelectorManager
    {
    }
}
