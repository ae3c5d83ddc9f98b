using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TorvaZa.GarriTia.CCWHelpContext;


namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    /// <summary>
    /// Interaction logic for MemoryControl.xaml
    /// </summary>
    public partial class MemoryControl : UserControl
    {
        /// <summary>
        /// constructor for the Memory usage control
        /// </summary>
        public MemoryControl()
        {
            // Must run first: it builds the XAML tree and attaches the MouseEnter handler.
            this.InitializeComponent();
        }

        /// <summary>
        /// OnMouseEnter handler for showing Help contents depending on the tooltip being hovered.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseEnterHandler(object sender, MouseEventArgs e)
        {
            // The topic is looked up by this control's type name for the whole page, so hovering
            // any part of it shows the same help topic; renaming the class changes the lookup key.
            String topic = HelpTopicProvider.Instance.GetTopic(typeof(MemoryControl).Name);
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
    }
}
