namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using ISaGRAF.Acf.Control;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;

    /// <summary>
    /// The editor of one DNP3 data set descriptor: its name and its elements; a prototype element names one of the
    /// prototypes.
    /// </summary>
    public class DNP3DataSetDescriptorViewModel : CCWViewModelBase
    {
        public DNP3DataSetDescriptorViewModel(ViewModelContext context)
        {
            Context = context;
            Elements = new ObservableCollection<DataSetDescriptorElementItem>();
            UpdateDataObjects();
        }

        public ViewModelContext Context { get; private set; }

        public ObservableCollection<DataSetDescriptorElementItem> Elements { get; private set; }

        /// <summary>
        /// The names of the prototypes a prototype element may name.
        /// </summary>
        public IEnumerable<string> PrototypeNames
        {
            get { return Context.Prototypes.Select(p => p.Name); }
        }

        public string Name
        {
            get { return Context.Item == null ? string.Empty : Context.Item.Name; }
            set
            {
                if (Context.Item == null || Context.Item.Name == value)
                {
                    return;
                }

                Context.Item.Name = value;
                DeviceInfo.Instance.EditedConfiguationChanged(Context.Item);
                OnPropertyChanged();
            }
        }

        public override void UpdateDataObjects()
        {
            Elements.Clear();
            if (Context.Item != null)
            {
                foreach (DataSetDescriptorElementItem element in Context.Item.Elements)
                {
                    Elements.Add(element);
                }
            }

            OnPropertyChanged(nameof(Name));
        }

        /// <summary>
        /// What the editor works with: the descriptor, the validator of the data sets, the IDE's services and the
        /// prototypes.
        /// </summary>
        public class ViewModelContext
        {
            public ViewModelContext(DataSetDescriptorItem item, IDNP3DataSetValidator validator, IDialogService dialogService, IAcfResource resource, IWbVariableSelectorManagerEx variableSelectorManager, IEnumerable<DataSetPrototypeItem> prototypes)
            {
                Item = item;
                Validator = validator;
                DialogService = dialogService;
                Resource = resource;
                VariableSelectorManager = variableSelectorManager;
                Prototypes = prototypes ?? Enumerable.Empty<DataSetPrototypeItem>();
            }

            public DataSetDescriptorItem Item { get; private set; }

            public IDNP3DataSetValidator Validator { get; private set; }

            public IDialogService DialogService { get; private set; }

            public IAcfResource Resource { get; private set; }

            public IWbVariableSelectorManagerEx VariableSelectorManager { get; private set; }

            public IEnumerable<DataSetPrototypeItem> Prototypes { get; private set; }
        }
    }
}
