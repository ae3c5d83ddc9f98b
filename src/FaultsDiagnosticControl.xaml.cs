namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Diagnostics;
    using System.Windows.Forms;
    using RA.CCW.Logger;
    using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
    using TorvaZa.GarriTia.CCWUtilities;

    /// <summary>
    /// Interaction logic for FaultsDiagnosticControl.xaml
    /// </summary>
    public partial class FaultsDiagnosticControl : System.Windows.Controls.UserControl
    {
        #region Fields

        /// <summary>
        /// Ccw logger
        /// </summary>
        private static CCWLogger logger;

        /// <summary>
        /// Instance of Fault view model.
        /// </summary>
        private FaultDiagnosticViewModel faultViewModel;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="FaultsDiagnosticControl" /> class.
        /// </summary>
        public FaultsDiagnosticControl()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the logger.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private static CCWLogger Logger
        {
            get
            {
                if (logger == null)
                {
                    // Created on first use and cached in the static field for all instances of the
                    // control.
                    logger = CCWLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
                }

                return logger;
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Select and save fault log to file
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">Event argument data </param>
        private void SelectFaultLogFolder(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            try
            {
                // Runs only when the DataContext is a FaultDiagnosticViewModel; any other or null
                // context makes the SaveAs command do nothing.
                if (this.DataContext != null && this.DataContext is FaultDiagnosticViewModel)
                {
                    this.faultViewModel = (FaultDiagnosticViewModel)this.DataContext;
                    // The folder is created before the dialog opens so the dialog can start in it.
                    if (!Directory.Exists(this.faultViewModel.FileDirectory))
                    {
                        Directory.CreateDirectory(this.faultViewModel.FileDirectory);
                    }

                    var saveFileDialog = new SaveFileDialogWithOption();
                    saveFileDialog.DefaultExt = "txt";
                    saveFileDialog.Filter = "Text File|*.txt";
                    saveFileDialog.InitDir = this.faultViewModel.FileDirectory;
                    saveFileDialog.FileName = this.faultViewModel.FileName;
                    if (saveFileDialog.ShowDialog(MainWindowWrapper.GetMainWindow()) == DialogResult.OK)
                    {
                        // The chosen path is written back to the view model before saving, since
                        // SaveFaultLogToFile works from FileName.
                        this.faultViewModel.FileName = saveFileDialog.FileName;
                        this.faultViewModel.SaveFaultLogToFile();
                        // The file is opened only after the save call returns; an exception from
                        // the save skips this and goes to the catch.
                        if (saveFileDialog.OpenAfterSave && !string.IsNullOrEmpty(this.faultViewModel.FileName))
                        {
                            // Process.Start with a file path opens it with the program Windows
                            // associates with .txt files.
                            Process.Start(this.faultViewModel.FileName);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Every failure, including folder creation, the dialog, saving and opening the
                // file, is logged and shown to the user.
                Logger.ErrorFormat(exception.Message);
                System.Windows.Forms.MessageBox.Show(MainWindowWrapper.GetMainWindow(), exception.Message);
            }
        }

        #endregion
    }
}
