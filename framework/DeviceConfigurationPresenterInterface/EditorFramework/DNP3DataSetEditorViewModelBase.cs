namespace TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.EditorFramework
{
    using System.Collections.ObjectModel;
    using ISaGRAF.Acf.Control;
    using RA.CCW.Micro800Validator.Interface.DNP3;
    using RA.CCW.UI.Framework.DialogServices;
    using RA.CCW.UI.Framework.VariableSelectors;

    /// <summary>
    /// Base of the editors of one DNP3 data set item (a prototype or a descriptor) and its elements.
    /// </summary>
    public abstract class DNP3DataSetEditorViewModelBase<TItem, TElement> : CCWViewModelBase
        where TItem : class
    {
        protected DNP3DataSetEditorViewModelBase(EditorViewModelContext context)
        {
            Context = context;
            Elements = new ObservableCollection<TElement>();
        }

        public EditorViewModelContext Context { get; private set; }

        /// <summary>
        /// The item being edited.
        /// </summary>
        public TItem Item
        {
            get { return Context == null ? null : Context.Item; }
        }

        /// <summary>
        /// The elements of the item, as the editor's grid shows them.
        /// </summary>
        public ObservableCollection<TElement> Elements { get; private set; }

        /// <summary>
        /// What an editor works with: the item, the validator of the data sets, and the IDE's services.
        /// </summary>
        public class EditorViewModelContext
        {
            public EditorViewModelContext(TItem item, IDNP3DataSetValidator validator, IDialogService dialogService, IAcfResource resource, IWbVariableSelectorManagerEx variableSelectorManager)
            {
                Item = item;
                Validator = validator;
                DialogService = dialogService;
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
