namespace TorvaZa.GarriTia.InfoModelBase
{
    /// <summary>
    /// The edit context in which a WinForms page (IConfigPresenter) is shown.
    /// </summary>
    public interface ICIPGui
    {
    }
}
