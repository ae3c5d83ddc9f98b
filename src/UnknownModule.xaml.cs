/*
 * Code-behind for a control whose only logic sets the text of unsupportedMessage from a localized
 * resource.
 */
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using TorvaZa.GarriTia.CCWUtilities;
using System.Windows.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for UnknownModule.xaml
    /// </summary>
    public partial class UnknownModule : UserControl
    {
        public UnknownModule()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the named unsupportedMessage element
            // exists only once the XAML has been loaded.
            unsupportedMessage.Text = RA.CCW.Micro800.Globalization.PresentationAndUIRes.UPMUnsupportedModuleMessage;
        }
    }
}
