namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using ISaGRAF.Acf.Control;
    using RA.CCW.Micro800Validator.DNP3;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using TorvaZa.GarriTia.CCWSingletons;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// Base of the editors of one DNP3 data set item (a prototype or a descriptor) and its elements: the item's name,
    /// adding an element of a chosen descriptor code and deleting the selected one, each checked by the validator.
    /// </summary>
    public abstract class DNP3DataSetEditorViewModelBase<TItem, TElement> : CCWViewModelBase
        where TItem : class
        where TElement : class
    {
        private readonly RelayCommand deleteElementCommand;
        private TElement selectedElement;
        private TItem item;

        protected DNP3DataSetEditorViewModelBase(EditorViewModelContext context)
        {
            Context = context;
            item = context == null ? null : context.Item;
            Elements = new ObservableCollection<TElement>();
            NewElementCode = ElementCodes.First();
            AddElementCommand = new RelayCommand(AddElement);
            deleteElementCommand = new RelayCommand(DeleteElement, () => SelectedElement != null);
        }

        public EditorViewModelContext Context { get; private set; }

        /// <summary>
        /// The item being edited.
        /// </summary>
        public TItem Item
        {
            get { return item; }
        }

        public ObservableCollection<TElement> Elements { get; private set; }

        public TElement SelectedElement
        {
            get { return selectedElement; }
            set
            {
                SetProperty(ref selectedElement, value);
                deleteElementCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// The element codes the item takes, for the list the next element's code is chosen from.
        /// </summary>
        public IList<DescriptorCodeEnum> ElementCodes
        {
            get { return DNP3DataSetValidator.GetCodes(IsPrototype); }
        }

        public DescriptorCodeEnum NewElementCode { get; set; }

        public ICommand AddElementCommand { get; private set; }

        public ICommand DeleteElementCommand
        {
            get { return deleteElementCommand; }
        }

        /// <summary>
        /// The item's name; a name the validator refuses is reported and not taken.
        /// </summary>
        public string Name
        {
            get { return Item == null ? string.Empty : ItemName; }
            set
            {
                string message = string.Empty;
                if (Item != null && value != ItemName)
                {
                    if (Context.Validator == null || Context.Validator.IsValidName(value, OtherNames, out message))
                    {
                        ItemName = value;
                        Edited();
                    }
                    else
                    {
                        ShowError(message);
                    }
                }

                OnPropertyChanged();
            }
        }

        protected abstract bool IsPrototype { get; }

        protected abstract string ItemName { get; set; }

        /// <summary>
        /// The names of the other items of the same kind.
        /// </summary>
        protected abstract IEnumerable<string> OtherNames { get; }

        protected abstract IList<TElement> ItemElements { get; }

        public override void UpdateDataObjects()
        {
            // Undo/redo replaces the map object: edit the item with the same index in the current one.
            item = item == null ? null : CurrentItem(item);
            Elements.Clear();
            if (Item != null)
            {
                foreach (TElement element in ItemElements)
                {
                    Elements.Add(element);
                }
            }

            OnPropertyChanged(nameof(Name));
        }

        /// <summary>
        /// An element was edited in place (its name, data type or variable).
        /// </summary>
        public void ElementEdited()
        {
            Edited();
        }

        /// <summary>
        /// The item with the index of the given one in the current map object (null: it is gone); the given item
        /// when the project has no map object.
        /// </summary>
        protected abstract TItem CurrentItem(TItem item);

        protected abstract TElement CreateElement(DescriptorCodeEnum code);

        protected abstract DescriptorCodeEnum CodeOf(TElement element);

        protected void Edited()
        {
            DeviceInfo.Instance.EditedConfiguationChanged(Item);
        }

        protected void ShowError(string message)
        {
            if (Context.DialogService != null)
            {
                Context.DialogService.ShowError(message);
            }
        }

        private void AddElement()
        {
            string message = string.Empty;
            if (Item == null)
            {
                return;
            }

            if (Context.Validator != null && !Context.Validator.CanAddElement(NewElementCode, ItemElements.Select(CodeOf), IsPrototype, out message))
            {
                ShowError(message);
                return;
            }

            TElement element = CreateElement(NewElementCode);
            ItemElements.Add(element);
            Elements.Add(element);
            SelectedElement = element;
            Edited();
        }

        private void DeleteElement()
        {
            ItemElements.Remove(SelectedElement);
            Elements.Remove(SelectedElement);
            SelectedElement = null;
            Edited();
        }

        /// <summary>
        /// What the creator hands the editor: the item, the validator and the IDE services.
        /// </summary>
        public class EditorViewModelContext
        {
            public EditorViewModelContext(TItem item, IDNP3DataSetValidator validator, IDialogService dialogService, IAcfResource resource, IWbVariableSelectorManagerEx variableSelectorManager)
            {
                Item = item;
                Validator = validator;
                // Outside the IDE the host offers the dialog service through the message bridge.
                DialogService = dialogService ?? CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider.GetService(typeof(SDialogService)) as IDialogService;
                Resource = resource;
                VariableSelectorManager = variableSelectorManager;
            }

            public TItem Item { get; private set; }

            public IDNP3DataSetValidator Validator { get; private set; }

            public IDialogService DialogService { get; private set; }

            public IAcfResource Resource { get; private set; }

            public IWbVariableSelectorManagerEx VariableSelectorManager { get; private set; }
        }
    }
}
