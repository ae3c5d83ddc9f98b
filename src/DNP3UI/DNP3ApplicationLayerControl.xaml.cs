using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.DNP3UI
{
	/// <summary>
	/// Interaction logic for DNP3ApplicationLayerControl.xaml
	/// </summary>
	public partial class DNP3ApplicationLayerControl : UserControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DNP3ApplicationLayerControl"/> class.
		/// </summary>
		public DNP3ApplicationLayerControl()
		{
			this.InitializeComponent();
			Loaded += this.OnLoaded;
		}

		#region Methods

		/// <summary>
		/// If the channel list has items but nothing selected, pick the first one so the combo
		/// never shows blank; an empty list stays as it is.
		/// </summary>
		private void OnLoaded(object sender, RoutedEventArgs e)
		{
			if (this.unsolicitedResponsesChanelCombo.HasItems && this.unsolicitedResponsesChanelCombo.SelectedIndex == -1)
			{
				this.unsolicitedResponsesChanelCombo.SelectedIndex = 0;
			}
		}
		#endregion Methods
	}
}
