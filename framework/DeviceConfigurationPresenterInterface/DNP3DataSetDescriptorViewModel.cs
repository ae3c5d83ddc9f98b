/*
 * Edits one DNP3 data set descriptor through the shared data set editor base, supplying the
 * descriptor's name, its elements and the names of its siblings. The descriptor map and the
 * prototype map are looked up in DeviceInfo on each use rather than kept, and CurrentItem finds
 * the edited descriptor again by Index in the current map. SelectVariableCommand fills the
 * selected element: a PTYP element takes the chosen prototype name if that name is known, and any
 * other element takes the variable picked in the selector dialog. After a pick the change is
 * reported and the page is reread.
 */
namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using ISaGRAF.Acf.Control;
    using ISaGRAF.Acf.Control.Imperative;
    using ISaGRAF.Workbench.Aam.Dictionary;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
    using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel.DNP3;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
    using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.DNP3;

    /// <summary>
    /// The editor of one DNP3 data set descriptor: its name and its elements; a data or control element takes a
    /// variable picked in the IDE's variable selector, a PTYP element names a prototype.
    /// </summary>
    public class DNP3DataSetDescriptorViewModel : DNP3DataSetEditorViewModelBase<DataSetDescriptorItem, DataSetDescriptorElementItem>
    {
        public DNP3DataSetDescriptorViewModel(ViewModelContext context)
            : base(context)
        {
            SelectVariableCommand = new RelayCommand(SelectVariable);
            UpdateDataObjects();
        }

        public IEnumerable<string> PrototypeNames
        {
            get { return Prototypes.Select(p => p.Name); }
        }

        /// <summary>
        /// Puts the variable the user picks on the selected data or control element, or the chosen prototype name
        /// (<see cref="SelectedPrototypeName"/>) on a PTYP element.
        /// </summary>
        public ICommand SelectVariableCommand { get; private set; }

        public string SelectedPrototypeName { get; set; }

        protected override bool IsPrototype
        {
            get { return false; }
        }

        protected override string ItemName
        {
            get { return Item.Name; }
            set { Item.Name = value; }
        }

        protected override IEnumerable<string> OtherNames
        {
            // Every descriptor name except this item's, matched by reference; with no map the list
            // is empty.
            get { return Map == null ? Enumerable.Empty<string>() : Map.DescriptorTable.Where(d => d != Item).Select(d => d.Name); }
        }

        private static DataSetDescriptorMapObject Map
        {
            // The as cast yields null when no object is found or it is of another type, which
            // OtherNames and CurrentItem treat as no map.
            get { return DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DataSetDescriptorMap, 0xFFFF) as DataSetDescriptorMapObject; }
        }

        protected override IList<DataSetDescriptorElementItem> ItemElements
        {
            get { return Item.Elements; }
        }

        private IEnumerable<DataSetPrototypeItem> Prototypes { get; set; }

        /// <summary>
        /// Reads the descriptor and the prototypes a PTYP element may name from the current map objects (undo/redo
        /// replaces them).
        /// </summary>
        public override void UpdateDataObjects()
        {
            var prototypeMap = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_DataSetPrototypeMap, 0xFFFF) as DataSetPrototypeMapObject;
            // Without a prototype map in the configuration, the prototypes handed in through the
            // context are used; the cast holds because the constructor takes a ViewModelContext.
            Prototypes = prototypeMap == null ? ((ViewModelContext)Context).Prototypes : prototypeMap.PrototypeTable;
            base.UpdateDataObjects();
            // Raised after the base refresh so the names shown follow the new Prototypes.
            OnPropertyChanged(nameof(PrototypeNames));
        }

        protected override DataSetDescriptorItem CurrentItem(DataSetDescriptorItem item)
        {
            // Returns null when the descriptor's Index is no longer in the map; without a map the
            // given item is kept.
            return Map == null ? item : Map.DescriptorTable.FirstOrDefault(d => d.Index == item.Index);
        }

        protected override DataSetDescriptorElementItem CreateElement(DescriptorCodeEnum code)
        {
            // The element's name starts as the code's enum name, so PTYP gives "PTYP", and
            // Variable starts empty rather than null.
            return new DataSetDescriptorElementItem { DescriptorCode = code, Name = code.ToString(), Variable = string.Empty };
        }

        protected override DescriptorCodeEnum CodeOf(DataSetDescriptorElementItem element)
        {
            return element.DescriptorCode;
        }

        private void SelectVariable()
        {
            DataSetDescriptorElementItem element = SelectedElement;
            string picked = null;
            if (element == null)
            {
                return;
            }

            if (element.DescriptorCode == DescriptorCodeEnum.PTYP)
            {
                // A name not among PrototypeNames, including a null selection, leaves picked null,
                // so nothing changes.
                picked = PrototypeNames.Contains(SelectedPrototypeName) ? SelectedPrototypeName : null;
            }
            else if (Context.VariableSelectorManager != null && Context.Resource != null)
            {
                // Reached only when both a variable selector manager and a resource are present;
                // otherwise picked stays null.
                var access = Context.VariableSelectorManager.ShowSelectionDialog(Context.Resource, null, true, WbVisibleGridType.All) as IAcfVariableAccess;
                // A result that is not an IAcfVariableAccess, or one without a variable, leaves
                // picked null and edits nothing.
                picked = access == null || access.Variable == null ? null : access.Variable.Name;
            }

            if (picked != null)
            {
                element.Variable = picked;
                // The element is changed in place first, then Edited reports it and
                // UpdateDataObjects rereads the descriptor; the selection is set back to this
                // element afterwards.
                Edited();
                UpdateDataObjects();
                SelectedElement = element;
            }
        }

        /// <summary>
        /// What the creator hands the editor: the editor's context and the prototypes a PTYP element may name.
        /// </summary>
        public class ViewModelContext : EditorViewModelContext
        {
            public ViewModelContext(DataSetDescriptorItem item, IDNP3DataSetValidator validator, IDialogService dialogService, IAcfResource resource, IWbVariableSelectorManagerEx variableSelectorManager, IEnumerable<DataSetPrototypeItem> prototypes)
                : base(item, validator, dialogService, resource, variableSelectorManager)
            {
                // A null prototype list becomes empty, so Prototypes is never null.
                Prototypes = prototypes ?? Enumerable.Empty<DataSetPrototypeItem>();
            }

            public IEnumerable<DataSetPrototypeItem> Prototypes { get; private set; }
        }
    }
}
