using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Microsoft.VisualStudio.PlatformUI;
using RA.CCW.Micro800.Globalization;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.SDCardUI
{
    /// <summary>
    /// This class represents MicroSD Backup & Restore Window. 
    /// </summary>
    public partial class BackupRestoreWindow : DialogWindow
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BackupRestoreWindow"/> class.
        /// </summary>
        public BackupRestoreWindow()
            : base()
        {
            InitializeComponent();
        }
    }
}
