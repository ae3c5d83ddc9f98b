namespace TorvaZa.GarriTia.InfoModelBase
{
    /// <summary>
    /// A configuration object that a WinForms page (IConfigPresenter) edits.
    /// </summary>
    public interface ICIPConfigObject
    {
    }
}
