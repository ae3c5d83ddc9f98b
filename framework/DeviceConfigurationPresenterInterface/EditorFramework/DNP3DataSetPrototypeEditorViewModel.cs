namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework
{
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The editor of one DNP3 data set prototype: its name and its elements.
    /// </summary>
    public class DNP3DataSetPrototypeEditorViewModel : DNP3DataSetEditorViewModelBase<IDataSetPrototypeItem, IDataSetPrototypeElementItem>
    {
        public DNP3DataSetPrototypeEditorViewModel(EditorViewModelContext context)
            : base(context)
        {
            UpdateDataObjects();
        }

        public string Name
        {
            get { return Item == null ? string.Empty : Item.Name; }
            set
            {
                if (Item == null || Item.Name == value)
                {
                    return;
                }

                Item.Name = value;
                DeviceInfo.Instance.EditedConfiguationChanged(Item);
                OnPropertyChanged();
            }
        }

        public override void UpdateDataObjects()
        {
            Elements.Clear();
            if (Item != null)
            {
                foreach (IDataSetPrototypeElementItem element in Item.Elements)
                {
                    Elements.Add(element);
                }
            }

            OnPropertyChanged(nameof(Name));
        }
    }
}
