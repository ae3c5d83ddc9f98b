namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    /// <summary>
    /// Base of the table dialogs of the DNP3 slave page: the dialog edits copies of the rows, and
    /// <see cref="Apply"/> writes them back when the user accepts (OK); Cancel drops the copies.
    /// </summary>
    public abstract class DNP3TableViewModel : CCWViewModelBase
    {
        public abstract void Apply();
    }
}
