namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Windows.Forms;
    using TorvaZa.GarriTia.InfoModelBase;

    /// <summary>
    /// The contract of a WinForms configuration page: the object it edits, its control, the listeners of its
    /// changes, and the edit context it is shown in.
    /// </summary>
    public interface IConfigPresenter
    {
        ICIPConfigObject CIPObject { get; }

        Control GetControl();

        void AddChangedEvent(PropertyValueChangedEventHandler e);

        void RemoveChangedEvent(PropertyValueChangedEventHandler e);

        void SetEditContext(ICIPGui guiObj);
    }
}
