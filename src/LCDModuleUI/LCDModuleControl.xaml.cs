/*
 * Builds the LCD module page's view: after loading its markup, it raises the minimum height to 400
 * only when the current UI culture's LCID is 2052. Pointer entry points context help at this
 * control.
 */
namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.LCDModuleUI
{
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Controls;
    using System.Windows.Input;
    using RA.CCW.Micro800.Globalization;
    using TorvaZa.GarriTia.CCWHelpContext;

    /// <summary>
    /// Interaction logic for LCDModuleControl.xaml
    /// </summary>
#pragma warning disable SA1650
    public partial class LCDModuleControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LCDModuleControl"/> class.
        /// </summary>
        public LCDModuleControl()
        {
            this.InitializeComponent();
            int currentUILCID = CultureInfo.CurrentUICulture.LCID;
            if (currentUILCID == 2052 /*CHS*/)
            {
                this.MinHeight = 400;
            }
        }

        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The topic is looked up by the fixed key "LCDModuleControl" and then set as the help
            // keyword, so help follows the pointer.
            string topic = HelpTopicProvider.Instance.GetTopic("LCDModuleControl");
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
#pragma warning restore SA1650
}
