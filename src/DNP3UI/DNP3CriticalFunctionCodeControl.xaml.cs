/*
 * Hosts a user control that, on mouse enter, passes a fixed keyword to the shared help context
 * provider instance.
 */
using TorvaZa.GarriTia.CCWHelpContext;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
    /// <summary>
    ///     Interaction logic for DNP3CriticalFunctionCodeControl.xaml
    /// </summary>
    public partial class DNP3CriticalFunctionCodeControl : UserControl
    {
        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="DNP3CriticalFunctionCodeControl" /> class.
        /// </summary>
        public DNP3CriticalFunctionCodeControl()
        {
            // Builds the elements declared in the paired XAML, which must exist before the control
            // is shown.
            InitializeComponent();
        }

        #endregion Constructor

        #region Event Handlers

        private  void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The same keyword is set every time; the sender and event arguments are ignored.
            CCWHelpContextProvider.Instance.SetKeyword("Coll_RACD_acf.ctrlcfg_CCW.dnp3_function_codes_parameters");
        }

        #endregion Event Handlers
    }
}
