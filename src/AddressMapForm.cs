/*
 * Shows the controller's server mapping table in a grid where the user binds controller variables
 * to addresses, and keeps that table and the grid in step. The constructor lays out the designer
 * controls, then CustomInitializeComponent finds the MB_Server object through DeviceInfo and binds
 * its MappingTable to the grid. Double-click or Enter on column 0 opens the variable selector and
 * calls ModifyMapping. Address edits in column 2 pass through CellBeginEdit, which snapshots the
 * row into editingMapEntry, and CellEndEdit, which validates or auto-completes the address, or
 * puts the snapshot back. Accepted changes refresh the unbound Addresses Used column through
 * UpdateAddressUsed and report the table to DeviceInfo.EditedConfiguationChanged, and cursor moves
 * are posted with BeginInvoke so they run after the current grid event returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


using TorvaZa.GarriTia.CCWSingletons;
using RA.CCW.Logger;
using RA.CCW.UI.Framework;
using TorvaZa.GarriTia.Micro800DeviceDetailsMetadata;
using TorvaZa.GarriTia.CCWHelpContext;
using TorvaZa.GarriTia.Micro800DeviceDetailsDataModel;
using TorvaZa.GarriTia.InfoModelBase;
using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface;
using RA.CCW.Micro800.Globalization;
using TorvaZa.GarriTia.PPICDAdapters;
using RA.CCW.RunModeDownload;
using RA.CCW.Micro800Controller;

using ISFControl = ISaGRAF.Acf.Control;
using ISFControlImperative = ISaGRAF.Acf.Control.Imperative;
using ISFAcfElement = ISaGRAF.Acf;
using ISFDictionary = ISaGRAF.Workbench.Aam.Dictionary;
using ISFUtility = ISaGRAF.Acf.VsxBase.Utility;
using Microsoft.VisualStudio.Shell;
using EnvDTE80;
using EnvDTE;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages
{
    public partial class AddressMapForm : CCWUserControl, IConfigPresenter
    {
        public const string MB_SRV_FULL_NAME = "AB_OPTIMUS_MB_SRV";
        public const string MB_SRV_NAME = "MB_SRV";
        public const string DRIVER_NAME = "OPTIMUS_";
        public const string PACKAGE_NAME = "AB_";

        /// <summary>
        /// Cached logger, created by the Logger getter the first time it is read.
        /// </summary>
        private static CCWLogger logger;

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private static CCWLogger Logger
        {
            get
            {
                // Created on first use; GetCurrentMethod here is the property getter, so the
                // logger is keyed to AddressMapForm.
                if (logger == null)
                    logger = CCWLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
                return logger;
            }
        }

        //==============================================================================
        private ISFDictionary.IWbVariableSelectorManager VariableSelectorManager;
        private DTE2 applicationObject = null;
        #region Data Variables
        /// <summary>
        /// Mapping table found through DeviceInfo. It stays null when the lookup fails, and most
        /// handlers return early in that case.
        /// </summary>
        private MB_Server mbMapTable = null;
        /// <summary>
        /// Copy of the row taken in CellBeginEdit. CellEndEdit compares against it to skip an
        /// unchanged address, and RestoreOrgEntry writes it back into the table and then clears it.
        /// </summary>
        private ModbusServerMapping editingMapEntry = null;
        /// <summary>
        /// Set by OnProcessEnterKey when the grid reports Return. ResetCursor checks it, and
        /// CellEndEdit clears it after posting the cursor move.
        /// </summary>
        private bool IsEnterKey = false;
        /// <summary>
        /// Row and column of the last mouse-down, -1 for header hits. ResetCursor uses the pair to
        /// return focus to the clicked cell, and CellMouseUp uses the row for the empty-row test.
        /// </summary>
        private int cellRowIndex = -1;
        private int cellColumnIndex = -1;
        #endregion
        #region Grid Editing  Variable
        /// <summary>
        /// Set to the same snapshot as editingMapEntry in CellBeginEdit. CellEndEdit places it into
        /// a row it had to pad into the table, then clears it.
        /// </summary>
        private ModbusServerMapping currentModbusMapping = null;
        #endregion
        #region IConfigPresenter Members
        public ICIPConfigObject CIPObject
        {
            get
            {
                // The presenter exposes no CIP configuration object.
                return null;
            }
        }

        public Control GetControl()
        {
            // The control itself is the presenter's view.
            return this;
        }

        /// <summary>
        /// Does nothing; changes are reported through DeviceInfo.EditedConfiguationChanged instead
        /// of change events.
        /// </summary>
        public void AddChangedEvent(PropertyValueChangedEventHandler e)
        {

        }

        /// <summary>
        /// Does nothing, matching AddChangedEvent.
        /// </summary>
        public void RemoveChangedEvent(PropertyValueChangedEventHandler e)
        {

        }

        /// <summary>
        /// Does nothing; the control takes its data from DeviceInfo, not from an edit context.
        /// </summary>
        public void SetEditContext(ICIPGui guiObj)
        {

        }
        #endregion

        //property
        public ISFControl.IAcfResource Resource
        {
            get
            {
                // Read again from the bridge manager on every access. The as-cast gives null when
                // the stored value is not an IAcfResource, and SelectMBVariableName then skips the
                // selector.
                return (CCWSingleton.Instance.GetCCWBridgeManager().GetValue(CCWBridgeManagerConstants.Resource) as ISFControl.IAcfResource);
            }
        }

        public EnvDTE80.DTE2 ApplicationObject
        {
            get
            {
                return applicationObject;
            }
            set
            {
                applicationObject = value;
            }
        }


        //Constructor
        public AddressMapForm()
        {
            // Designer layout must run first so the grid and its columns exist before custom
            // styling and binding.
            this.InitializeComponent();
            // Replaces the designer's DataSource with the live mapping table when one is found.
            this.CustomInitializeComponent();

        }

        /// <summary>
        /// Overridable method, should be called to initialize the text items in the user control.
        /// </summary>
        protected override void InitializeControlText()
        {
            // Overwrites the designer's literal captions with localized resource strings.
            this.tabPage1.Text = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingServerSettingCaption;
            this.button1.Text = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingSaveCaption;

            this.dataGridViewTextBoxColumn1.HeaderText = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingAddressCaption;
            this.dataGridViewTextBoxColumn2.HeaderText = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingVariableCaption;

            this.variableNameDataGridViewTextBoxColumn.HeaderText = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingVariableNameCaption;
            this.DataType.HeaderText = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingDataTypeCaption;
            this.ModbusAddress.HeaderText = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingAddressCaption;
            this.UsedAddressRange.HeaderText = RA.CCW.Micro800.Globalization.PresentationAndUIRes.MBMappingAddressUsedCaption;

            this.deleteToolStripMenuItem.Text = RA.CCW.Micro800.Globalization.PresentationAndUIRes.PresentationAndUIDeleteCaption;
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            if (!MBSrvDataGridView.Enabled)
                return;

            MBSrvDataGridView.SuspendLayout();

            MBSrvDataGridView.ResumeLayout();
        }

        /// <summary>
        /// Applies the header and stripe colors, hooks the grid's key hook for Enter, then binds
        /// the mapping table and listens for AddingNew on it. The hook and the handler are attached
        /// only here, so UpdateView's rebinding does not attach them again.
        /// </summary>
        private void CustomInitializeComponent()
        {
            this.MBSrvDataGridView.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 128, 192);
            this.MBSrvDataGridView.RowHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(0, 128, 192);
            this.MBSrvDataGridView.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(192, 214, 233);
            this.MBSrvDataGridView.OnProcessToKeyHandler += new CCWUIAutoProvider.CommonDataGridView.ProcessToKeyHandler(OnProcessEnterKey);
            this.IsEnterKey = false;
            this.InitializeAamObjects();
            if (mbMapTable != null)
            {
                MBSrvDataGridView.DataSource = mbMapTable.MappingTable;
                this.mbMapTable.MappingTable.AddingNew += new AddingNewEventHandler(this.OnAddingNewToBindingSource);
            }
        }

        internal void InitializeAamObjects()
        {
            // The lookup runs only while no table is held, so repeated calls keep the first object
            // found.
            if (mbMapTable == null)
            {
                // The as-cast leaves mbMapTable null when the object found is not an MB_Server.
                mbMapTable = DeviceInfo.Instance.FindObject(SuperTDBConstants.GUID_MODBUSMAP, 65535) as MB_Server;
            }

        }

        /// <summary>
        /// Handling DataError stops the grid from showing its default error dialog. Errors in the
        /// address column are printed to the output window, and errors in other columns are
        /// dropped.
        /// </summary>
        private void MBSrvdataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            DataGridViewCell currentCell = dgv.CurrentCell;

            if (dgv == null
                || this.mbMapTable == null
                || currentCell == null)
                return;

            if (e.ColumnIndex != 2)
                return;

            ISFUtility.VsOutput.PrintToOutputWindow(e.Exception.Message, true);
        }
        /// <summary>
        /// Double Click to select variable for other column, ignore the exception for system variable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            if (dgv == null
                || this.mbMapTable == null)
                return;

            // No variable picking while the controller is online or IsInRmd reports true.
            if (ConnectedController.Instance.IsOnline || RmdFacade.GetRmdStatusQuerier().IsInRmd())
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                return;
            }

            // Only the variable name column opens the selector; header double-clicks carry row
            // index -1 and are ignored.
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                SelectMBVariableName(dgv, e.RowIndex);
            }
        }

        /// <summary>
        /// Lets the user pick a variable for a row, checks it, and writes it into the mapping at
        /// that index. The row's current address is kept, the Addresses Used column is refreshed,
        /// and focus moves to the address cell. Callers check mbMapTable for null before calling.
        /// </summary>
        private void SelectMBVariableName(DataGridView dgv, int index)
        {
            if(dgv == null)
                return;

            // Row indexes from 0 to MBMappingMaximumCount - 1 are accepted. With a maximum of N,
            // the row at index N is refused with a message.
            if (index >= PPICDConstants.MBMappingMaximumCount)
            {
                MessageBox.Show(string.Format(PresentationAndUIRes.MBMappingMaxCountMessage, TorvaZa.GarriTia.Micro800DeviceDetailsMetadata.PPICDConstants.MBMappingMaximumCount),
                    GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Pads the table so the index exists. With Count 3 and index 5, blanks are inserted at
            // 3, 4 and 5, which leaves Count at 6.
            if (mbMapTable.MappingTable.Count < index + 1)
            {
                for (int lineIndex = mbMapTable.MappingTable.Count; lineIndex < index + 1; lineIndex++)
                {
                    mbMapTable.MappingTable.Insert(lineIndex, new ModbusServerMapping());
                }
            }
            Microsoft.VisualStudio.Shell.ServiceProvider vsServiceProviderInterface = CCWSingleton.Instance.GetCCWBridgeManager().ServiceProvider;

            // The selector service is fetched again on each call.
            VariableSelectorManager = vsServiceProviderInterface.GetService(typeof(ISFDictionary.IWbVariableSelectorManager)) as ISFDictionary.IWbVariableSelectorManager;

            if (this.VariableSelectorManager != null && Resource != null)
            {
                // The flag makes posted SetCurCellToNull calls return while the modal selector
                // pumps messages, so the current cell is not cleared under the dialog.
                suspendForceSelectLastValidItem = true;
                ISFControlImperative.IAcfVariableAccess variableAccess = this.VariableSelectorManager.ShowSelectionDialog(Resource, null, true, (ISFDictionary.WbVisibleGridType)GenericVariableSelectorGridView.All_Data) as ISFControlImperative.IAcfVariableAccess;
                suspendForceSelectLastValidItem = false;

                // A cancelled dialog or a variable without a data type leaves the table as it is.
                if (variableAccess == null ||
                    variableAccess.DataType == null)
                    return;
                string message = String.Empty;
                string errorMessage = string.Empty;

                // Both checks run before either result is read. A data type failure is reported
                // first, and a sub-element failure only when the type passed.
                bool result = MappingUtility.IsSupportedDataType(variableAccess, ref message);
                bool supportedSubelementResult = MappingUtility.IsSupportedSubElement(variableAccess.Variable, ref errorMessage);
                if (!result)
                {
                    if (!String.IsNullOrEmpty(message))
                        MessageBox.Show(message, GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (!supportedSubelementResult)
                {
                    if (!String.IsNullOrEmpty(errorMessage))
                        MessageBox.Show(errorMessage, GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ISFControl.IAcfVariable variable = variableAccess.Variable;
                // A null variable gives an empty type string, and ModifyMapping receives it that
                // way.
                string varType = (variable == null) ? String.Empty : variable.DataType.StandardDataType.ToString();
                // Passes the address already in column 2, so choosing a new variable keeps the
                // row's address. ModifyMapping returns false when the variable's type or size does
                // not fit that address.
                string modbusAddr = dgv.Rows[index].Cells[2].Value as string;
                #region Update Data Model
                try
                {
                    // Marked modified before the attempt. A false result only shows the message,
                    // and the refresh below still runs.
                    MB_Server.SetModified();
                    if (!mbMapTable.ModifyMapping(index, variable, varType, modbusAddr))
                    {
                        string invalidDataTypeOrSizeMessage = string.Format(DataAndMetadataRes.MBMappingInvalidDataTypeOrSizeMessage, (variable != null ? variable.Name : string.Empty), modbusAddr);
                        MessageBox.Show(invalidDataTypeOrSizeMessage, GeneralUtilitesRes.GeneralUtilitiesGarriTia, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                }
                catch (InvalidCastException ie)
                {
                    // A cast failure is logged to the output window and returns before the refresh
                    // and notification.
                    ISFUtility.VsOutput.PrintToOutputWindow(string.Format(PresentationAndUIRes.MBMappingInvalidCastMessage, ie.Message), true);
                    return;
                }

                #endregion

                // Refreshes every row, because a new variable size can create or remove overlaps
                // in other rows.
                UpdateAddressUsed(dgv);
                // Moves focus to the address cell so the user can type the address next.
                dgv.CurrentCell = dgv.Rows[index].Cells[2];
                DeviceInfo.Instance.EditedConfiguationChanged(this.mbMapTable);
            }
        }

        private void UpdateAddressUsed(DataGridView dgv, int rowIndex)
        {
            // Picks the stripe color the row normally has: even rows use the default back color
            // and odd rows the alternating one. Row 3, for example, gets the alternating color.
            Color rowColor = (rowIndex % 2 == 0) ? dgv.DefaultCellStyle.BackColor : dgv.AlternatingRowsDefaultCellStyle.BackColor;

            // Column 2 holds the address and column 3 is the unbound Addresses Used column.
            if ((dgv.Rows[rowIndex].Cells[2].Value != null) && (dgv.Rows[rowIndex].Cells[2].Value.ToString() != String.Empty))
            {
                // Grid rows past the table, such as the trailing new row, have no mapping to
                // describe.
                if (mbMapTable.MappingTable != null && rowIndex < mbMapTable.MappingTable.Count)
                {
                    ModbusServerMapping mapping = mbMapTable.MappingTable[rowIndex];
                    string range;
                    // GetUsedMBAddr gives the range text. A false result means the type or range
                    // could not be worked out.
                    if (mapping.GetUsedMBAddr(out range))
                    {
                        dgv.Rows[rowIndex].Cells[3].Value = range;
                        ModbusServerRegisterType registerType = mapping.RegisterType;
                        int pduAddress = mapping.PDUAddress;
                        // An address that overlaps another mapping turns the cell HotPink.
                        if (MappingUtility.IsAddrssUsed(registerType, pduAddress, mapping, mbMapTable))
                        {
                            rowColor = Color.HotPink;
                        }
                    }
                    else
                    {
                        dgv.Rows[rowIndex].Cells[3].Value = DataAndMetadataRes.MBMappingUnknownDataTypeOrRange;
                    }
                }
                else
                {
                    dgv.Rows[rowIndex].Cells[3].Value = string.Empty;
                    Logger.DebugFormat("Invalid index in mapping table: {0}", rowIndex);
                }
            }
            else if (dgv.Rows[rowIndex].Cells[2].Value == null || dgv.Rows[rowIndex].Cells[2].Value.ToString() == string.Empty)
            {
               dgv.Rows[rowIndex].Cells[3].Value = string.Empty;
            }

            // The color is set on every path, so a row whose overlap is gone goes back to its
            // stripe color.
            dgv.Rows[rowIndex].Cells[3].Style.BackColor = rowColor;
        }

        private void UpdateAddressUsed(DataGridView dgv)
        {
            if (dgv == null)
                return;

            // Visits every grid row, including one past the table end, which the row overload
            // blanks.
            for (int index = 0; index < dgv.RowCount; index++)
            {
                UpdateAddressUsed(dgv, index);
                // Repaints column 1, the data type column, of each row as well.
                dgv.InvalidateCell(1, index);
            }
        }

        /// <summary>
        /// Delete key pressed to delete current select row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Every key is swallowed while the controller is online or IsInRmd reports true.
            if (ConnectedController.Instance.IsOnline || RmdFacade.GetRmdStatusQuerier().IsInRmd())
            {
                e.Handled = true;
                return;
            }

            // Only Delete and Return are handled here; other keys keep the grid's default
            // handling.
            if (e.KeyCode != Keys.Delete && e.KeyCode != Keys.Return)
                    return;

            e.Handled = false;

            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
                return;

            if (e.KeyCode == Keys.Delete)
            {
                // Removes the mapping of every row that has a selected cell.
                DeleteSelectedMappingItems(dgv);
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Enter on a variable name cell opens the selector; Handled stops the grid from
                // also moving down a row.
                if ((dgv.CurrentCell != null) && (dgv.CurrentCell.ColumnIndex == 0) && (dgv.CurrentCell.RowIndex >= 0))
                {
                    SelectMBVariableName(dgv, dgv.CurrentCell.RowIndex);
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Removes the mappings behind the selected cells from the table and notifies DeviceInfo
        /// when at least one was removed.
        /// </summary>
        private void DeleteSelectedMappingItems(DataGridView dgv)
        {
            if(mbMapTable == null || dgv == null)
                return;

            bool itemModified = false;
            List<ModbusServerMapping> selectedMaps = new List<ModbusServerMapping>();
            // Collects distinct mapping objects first. Several selected cells in one row add the
            // mapping once, and cells in the trailing new row, past Count, are skipped.
            foreach (DataGridViewCell cell in dgv.SelectedCells)
            {
                if (cell.RowIndex >= 0 && cell.RowIndex < mbMapTable.MappingTable.Count && !selectedMaps.Exists((ModbusServerMapping mapping) => { return mapping == mbMapTable.MappingTable[cell.RowIndex]; }))
                    selectedMaps.Add(mbMapTable.MappingTable[cell.RowIndex]);
            }
            // Removal goes by object, so indexes that shift after each removal do not matter.
            foreach (ModbusServerMapping mapping in selectedMaps)
            {
                if (mapping != null)
                {
                    mbMapTable.RemoveMapping(mapping);
                    itemModified = true;
                }
            }
            // With an empty table the current cell is cleared.
            if (mbMapTable.MappingTable.Count == 0)
            {
                MBSrvDataGridView.CurrentCell = null;
            }
            if (itemModified)
                DeviceInfo.Instance.EditedConfiguationChanged(this.mbMapTable);
        }

        /// <summary>
        /// Cell End Edit event, validate the user inputer and store it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Modal message boxes below pump messages, so posted SetCurCellToNull calls could run
            // here; the flag makes them return until the finally block.
            suspendForceSelectLastValidItem = true;
            try
            {
                // Only the address column is processed.
                if (e.ColumnIndex != 2)
                    return;

                DataGridView dgv = sender as DataGridView;
                if (dgv == null || mbMapTable == null)
                    return;

                DataGridViewCell cell = dgv.CurrentCell;
                if (cell == null)
                    return;

                //EditText changes when editing done.So it needs to do nothing.
                if (editingMapEntry != null 
                    && cell.Value != null 
                    && cell.Value.ToString() != String.Empty 
                    && editingMapEntry.ModbusAddress == cell.Value.ToString())
                {
                    return;
                }

                bool valid = true;

                // Typing into the grid's new row can leave the row index past the table. With
                // Count 2 and RowIndex 2, missingCount is 1 and one blank is appended.
                if (mbMapTable.MappingTable.Count < e.RowIndex + 1)
                {
                    int missingCount = e.RowIndex - mbMapTable.MappingTable.Count + 1;
                    for (int lineIndex = 0; lineIndex < missingCount; lineIndex++)
                    {
                        mbMapTable.MappingTable.Add(new ModbusServerMapping());
                    }

                    if (currentModbusMapping != null)
                    {
                        mbMapTable.MappingTable[e.RowIndex] = currentModbusMapping;
                        currentModbusMapping = null;
                    }
                }

                ModbusServerMapping mapItem = mbMapTable.MappingTable[e.RowIndex];
                // IsValidAddressString may rewrite cell.Value through auto-completion, so the
                // second check reads the completed address. Short-circuiting also keeps ToString
                // away from a null value.
                if (!IsValidAddressString(cell) || !IsValidMBAddrForExistingMapItem(mapItem, cell.Value.ToString()))
                {
                    //Remove the partial data if the data is invalid - Defect 253726
                    if (cell.Value != null)
                    {
                        // Clears the partial input, then puts back the snapshot. Without a
                        // snapshot, the row is removed unless it is the grid's new row.
                        cell.Value = string.Empty;
                        if (!RestoreOrgEntry(e.RowIndex))
                        {
                            if (!dgv.Rows[e.RowIndex].IsNewRow)
                            {
                                dgv.Rows.Remove(dgv.Rows[e.RowIndex]);
                            }
                            valid = false;
                        }
                    }
                    // 219825 - do more intuitive cursor processing.
                    MBSrvDataGridView.BeginInvoke(new Action<bool, DataGridView, int>(ResetCursor), new object[] { false, dgv, e.RowIndex });
                    if (IsEnterKey)
                    {
                        IsEnterKey = false;
                    }
                    return;
                }
                string message;
                try
                {
                    MB_Server.SetModified();
                    // CanAddMapping returns false when the new address would overlap an existing
                    // mapping.
                    bool canAddMapping = MappingUtility.CanAddMapping(cell.Value.ToString(), mapItem, mbMapTable);
                    if (!canAddMapping)
                    {
                        //Adding the mapping will cause an overlap. Popup a message to say it will conflict with existing mapping and do nothing.
                        MessageBox.Show(DataAndMetadataRes.MBMappingAddressExistMessage, GeneralUtilitesRes.GeneralUtilitiesGarriTia, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        // On a conflict, the snapshot is restored. Without a snapshot the edit is
                        // cancelled and the entry counts as invalid.
                        if (!RestoreOrgEntry(e.RowIndex))
                        {
                            dgv.CancelEdit();
                            valid = false;
                        }
                    }
                    // Refresh and notification run even after a conflict, so the restored values
                    // are shown and reported.
                    UpdateAddressUsed(dgv);
                    DeviceInfo.Instance.EditedConfiguationChanged(this.mbMapTable);
                    // 219825 - do more intuitive cursor processing.
                    MBSrvDataGridView.BeginInvoke(new Action<bool, DataGridView, int>(ResetCursor), new object[] { valid, dgv, e.RowIndex });
                    if (IsEnterKey)
                    {
                        IsEnterKey = false;
                    }
                }
                catch (InvalidCastException ice)
                {
                    // A cast failure during the update is shown to the user, and the refresh is
                    // skipped.
                    message = string.Format(PresentationAndUIRes.MBMappingWrongFormatMessage, ice.Message);
                    MessageBox.Show(message, GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                // Runs on every exit, including the early returns. The flag is cleared before
                // SetCurCellToNull is posted, so that posted call does real work.
                suspendForceSelectLastValidItem = false;
                MBSrvDataGridView.BeginInvoke(new Action<object>(SetCurCellToNull), new object[] { sender });
            }
        }

        /// <summary>
        /// Returns false with no message for a null value, and shows the validator's message for a
        /// malformed string. A valid address shorter than 6 characters, the column's
        /// MaxInputLength, is replaced in the cell by its auto-completed form when one exists.
        /// </summary>
        private bool IsValidAddressString(DataGridViewCell cell)
        {
            if (cell == null || cell.Value == null)
                return false;
            string addr = cell.Value.ToString();
            string message = string.Empty;
            bool valid = MappingUtility.ValidateMBAddressString(addr, ref message);
            if (!valid)
            {
                MessageBox.Show(message, GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (addr.Length < 6)
            {
                string autoCompleteAddr = String.Empty;
                if (MappingUtility.GetAutoCompletionMBAddr(addr, ref autoCompleteAddr))
                {
                    cell.Value = autoCompleteAddr;
                }
            }
            return valid;
        }

        /// <summary>
        /// Wraps the utility check and shows its message when the address does not suit the row's
        /// mapping.
        /// </summary>
        private bool IsValidMBAddrForExistingMapItem(IModbusAddrMapItem mapping, string modbusAddress)
        {
            bool isValid = true;
            string message = string.Empty;
            if (!MappingUtility.IsValidateMBAddrForExistingMapItem(mapping, modbusAddress, ref message))
            {
                MessageBox.Show(message, GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isValid = false;
            }
            return isValid;
        }
        /// <summary>
        /// Fill Address Used Column
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvdataGridView_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (mbMapTable == null || mbMapTable.MappingTable == null)
                return;

            UpdateAddressUsed(MBSrvDataGridView);
        }

        /// <summary>
        /// Returns true only when input fits UInt16, from 0 to 65535. For example, -1 and 70000
        /// overflow and give false.
        /// </summary>
        private bool IntToUShort(int input)
        {
            bool b = false;
            try
            {
                UInt16 temp = Convert.ToUInt16(input);
                b = true;
            }
            catch (OverflowException)
            {
                return b;
            }

            return b;
        }

        /// <summary>
        /// Clear the previous correlative cells if needed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Editing is blocked while the controller is online or IsInRmd reports true.
            if (ConnectedController.Instance.IsOnline || RmdFacade.GetRmdStatusQuerier().IsInRmd())
            {
                e.Cancel = true;
                return;
            }

            if (e.ColumnIndex != 2)
                return;

            // An address can be typed only after a variable has been chosen for the row.
            if (e.RowIndex >= 0 && !IsVariableSelected(e.RowIndex))
            {
                e.Cancel = true;
                return;
            }

            DataGridView dgv = sender as DataGridView;
            DataGridViewRow row = dgv.CurrentRow;

            if (dgv == null || mbMapTable == null || row == null )
                return;

			// Builds a new ModbusServerMapping from the row's fields for RestoreOrgEntry to write
			// back if the edit fails.
			if (mbMapTable.MappingTable.Count > row.Index)
			{
				editingMapEntry = new ModbusServerMapping(
                    mbMapTable.MappingTable[row.Index].VariableName,
                    mbMapTable.MappingTable[row.Index].ParentName,
                    mbMapTable.MappingTable[row.Index].VariableDataType,
                    mbMapTable.MappingTable[row.Index].MBVarInfo,
                    mbMapTable.MappingTable[row.Index].ModbusAddress,
                    mbMapTable.MappingTable[row.Index].VA);

            }
			// A snapshot with both address and variable name empty is dropped, so a failed edit of
			// a blank row is not restored as a blank entry.
			if (editingMapEntry != null && editingMapEntry.ModbusAddress == String.Empty && editingMapEntry.VariableName == String.Empty)
            {
                //For creating data row, if Entering is canceled, then reset edititngMapEntry to null in prvention of solving issue of
                //Task 146454. 
                editingMapEntry = null;
            }
            currentModbusMapping = editingMapEntry;
        }

        /// <summary>
        /// Returns false when there is no snapshot or the row is outside the table. With Count 3,
        /// rowIndex 3 gives false. On success the snapshot is used up.
        /// </summary>
        private bool RestoreOrgEntry(int rowIndex)
        {
            if (editingMapEntry == null
                || rowIndex < 0 || mbMapTable.MappingTable.Count < rowIndex + 1)
            {
                return false;
            }

            mbMapTable.MappingTable[rowIndex] = editingMapEntry;
            editingMapEntry = null;
            return true;
        }

        /// <summary>
        /// Runs posted after CellEndEdit. After a valid entry with a row below, it goes to column 0
        /// of the next row on Enter, otherwise to the last mouse-down cell, otherwise to no cell.
        /// After an invalid entry it reselects the address cell for re-entry.
        /// </summary>
        private void ResetCursor(bool validEntry, DataGridView dgv, int rowIndex)
        {

            if (dgv == null)
                return;

            try
            {
                if (validEntry)
                {
                    //Defect 186854, In case users want to edit the existing blank row, we do not need to move the cursor like what we did before. 
                    //But before the fix, when current row is index 0 and blank row does not exist, it will will set the the current cell to next entry.
                    //It is aligned with Delete function. Once delete happens, it will select the next entry.
                    if (dgv.Rows.Count > rowIndex + 1) //find the next entry to select
                    {
                        dgv.ClearSelection(); //Clear the previous selected cell if needed on the grid.
                        if (IsEnterKey)
                        {
                            dgv.CurrentCell = dgv.Rows[rowIndex + 1].Cells[0];// selected the next cell.
                        }
                        else if ((cellRowIndex >= 0) && (cellColumnIndex >= 0))
                        {
                            dgv.CurrentCell = dgv.Rows[cellRowIndex].Cells[cellColumnIndex];
                        }
                        else
                        {
                            dgv.CurrentCell = null; //to touch another row
                        }
                    }
                }
                else
                {
                    //If invalid modbus address is input, go back to the address cell to keep edit or input again.
                    if (dgv.Rows.Count > rowIndex)
                    {
                        dgv.ClearSelection();
                        dgv.Rows[rowIndex].Cells[2].Selected = true;
                    }
                }
            }
            catch (InvalidOperationException ie)
            {
                Logger.DebugFormat("Exception occur: {0}", ie.Message);
            }

        }

        /// <summary>
        /// context menu strip on the third column to Delete or Insert a new entry.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;

            //Right click to popup context menu strip
            if (e.Button == MouseButtons.Right)
            {
                if (dgv == null || mbMapTable == null)
                    return;

                //test if clicking on an empty area below the items in the grid
                if (e.RowIndex == -1)
                {
                    return;
                }

                if (!IsNewCreatedEmptyRow(this.cellRowIndex) || IsMultipleMappingItemsSelected())
                {
                    // The menu still opens while online or IsInRmd reports true, but disabled.
                    MBCtxMenu.Enabled = !ConnectedController.Instance.IsOnline && !RmdFacade.GetRmdStatusQuerier().IsInRmd();
                    MBCtxMenu.Show(Control.MousePosition);
                }
            }
            
        }

        private void MBCtxMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Matches the designer's item Name; only Delete has an action.
            switch (e.ClickedItem.Name)
            {
                case "deleteToolStripMenuItem":
                    DeleteSelectedMappingItems(MBSrvDataGridView);
                    break;

                default:
                    break;

            }
        }

        private void OnProcessEnterKey(Keys keyData)
        {
            // Masking with Keys.KeyCode drops modifier bits, so Shift+Enter also counts as Enter.
            Keys keyCode = keyData & (Keys.KeyCode);
            if (keyCode.Equals(Keys.Return))
            {
                this.IsEnterKey = true;
            }
        }

        /// <summary>
        /// Context Help
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressMapForm_MouseEnter(object sender, EventArgs e)
        {
            // The help topic is keyed by the control's Name.
            string topic = HelpTopicProvider.Instance.GetTopic(this.Name);
            CCWHelpContextProvider.Instance.SetKeyword(topic);
        }
        
        /// <summary>
        /// DataGridView mouse enter event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Cell hover sets the same help keyword as hovering the control.
            AddressMapForm_MouseEnter(sender, e);
        }

        private void MBSrvDataGridView_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header hits record -1. ResetCursor and CellMouseUp read these values later.
            cellRowIndex = e.RowIndex;
            cellColumnIndex = e.ColumnIndex;

            //If no Variable, it is read only cell
            if (e.ColumnIndex == 2 && e.RowIndex >= 0)
            {
                // The address cell is made read-only until the row has a variable, matching the
                // check in CellBeginEdit.
                if(!IsVariableSelected(e.RowIndex))
                    this.MBSrvDataGridView.Rows[e.RowIndex].Cells[2].ReadOnly = true;
                else
                    this.MBSrvDataGridView.Rows[e.RowIndex].Cells[2].ReadOnly = false;
            }
        }

        private bool IsVariableSelected(int rowIndex)
        {
            // A variable counts as selected only when column 0 holds text other than empty or
            // "...". Out-of-range indexes give false.
            return rowIndex >= 0 &&
                rowIndex < this.MBSrvDataGridView.Rows.Count &&
                (this.MBSrvDataGridView.Rows[rowIndex].Cells[0].Value != null &&
                    this.MBSrvDataGridView.Rows[rowIndex].Cells[0].Value.ToString() != String.Empty &&
                    this.MBSrvDataGridView.Rows[rowIndex].Cells[0].Value.ToString() != "...");
        }
        
        /// <summary>
        /// Header click is different from cell click, it should handle the Header Click event to know sort order is set in DataGridView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MBSrvDataGridView_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Column 3 is not sortable.
            if (e.ColumnIndex != 0 && e.ColumnIndex != 1 && e.ColumnIndex != 2)
                return;

            DataGridViewColumn newColumn = this.MBSrvDataGridView.Columns[e.ColumnIndex];
            DataGridViewColumn lastColumn = null;
            bool IsAsc = false;

            // The first column that has a glyph is taken as the current sort.
            foreach (DataGridViewColumn column in this.MBSrvDataGridView.Columns)
            {
                if (column.HeaderCell.SortGlyphDirection != SortOrder.None)
                {
                    lastColumn = column;
                    if (column.HeaderCell.SortGlyphDirection == SortOrder.Ascending)
                    {
                        IsAsc = true;
                    }
                    break;
                }
            }

            ListSortDirection direction;

            if (lastColumn != null)
            {
                // Clicking the column already sorted ascending flips it to descending. Any other
                // click sorts ascending and clears the old glyph; for example, descending on Data
                // Type followed by a click on Address gives ascending on Address.
                if (lastColumn == newColumn && IsAsc != false)
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    lastColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            if (newColumn == null)
            {
                MessageBox.Show(PresentationAndUIRes.MBMappingSingleColumnRequiredMessage, GeneralUtilitesRes.GeneralUtilitiesGarriTia, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            this.MBSrvDataGridView.Sort(newColumn, direction);
            newColumn.HeaderCell.SortGlyphDirection = direction == ListSortDirection.Ascending ? SortOrder.Ascending : SortOrder.Descending;
        }

        private void UpdateView(object sender, EventArgs e)
        {
            // Reuses an already found table; otherwise looks it up again.
            this.InitializeAamObjects();

            if (this.mbMapTable != null)
            {
                // Rebinding raises DataBindingComplete, which refills Addresses Used.
                MBSrvDataGridView.DataSource = this.mbMapTable.MappingTable;
            }
        }

        private void MBSrvDataGridView_MouseLeave(object sender, EventArgs e)
        {
            // Commits a pending edit when the pointer leaves, which runs CellEndEdit.
            MBSrvDataGridView.EndEdit();

             // Posted so it runs after the commit and its own posted calls.
             MBSrvDataGridView.BeginInvoke(new Action<object>(SetCurCellToNull), new object[] { sender });
        }

        private void OnAddingNewToBindingSource(object sender, AddingNewEventArgs e)
        {
            if (this.mbMapTable == null)
                return;

            //Remove the last new empty row if grid row count is large then the count in mapping table
            if (this.MBSrvDataGridView.Rows.Count == this.mbMapTable.MappingTable.Count && this.mbMapTable.MappingTable.Count > 0)
            {
                this.mbMapTable.MappingTable.RemoveAt(this.mbMapTable.MappingTable.Count - 1);
            }
        }

        /// <summary>
        /// A plain click, or a right-click outside the current multi-row selection, replaces the
        /// selection with the clicked cell, or with the whole row for a row-header click. This
        /// keeps a multi-row selection for the context menu's Delete.
        /// </summary>
        private void MBSrvDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView dgv = sender as DataGridView;
            if (dgv == null)
                return;

            //do this every time a selection change is made to the grid view
            bool isClearSelectedCell = false;
            // Shift or Ctrl clicks keep the grid's own extend-selection behaviour.
            if ((Control.ModifierKeys & Keys.Shift) != Keys.Shift)  //test if not Shift and Control key (Ctrl)
            {
                if ((Control.ModifierKeys & Keys.Control) != Keys.Control) {
                    if (e.Button == MouseButtons.Right)
                    {
                        //Defect 250153: wait until an item is right clicked and test if it is of a multi-selection
                        if ((this.IsMultipleMappingItemsSelected() == false) || (e.RowIndex > -1 && e.ColumnIndex > -1 && dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected == false) || (e.RowIndex > -1 && e.ColumnIndex == -1 && dgv.Rows[e.RowIndex].Selected == false))
                        {
                            isClearSelectedCell = true;
                        }
                    }
                    else
                    {
                        isClearSelectedCell = true;
                    }
                }
            }
            if (isClearSelectedCell)
            {
                dgv.ClearSelection();   //it has to work if multi-select is possible
                if (e.RowIndex > -1 && e.ColumnIndex > -1)
                {
                    dgv.CurrentCell = dgv.Rows[e.RowIndex].Cells[e.ColumnIndex];
                    dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Selected = true;
                }
                if (e.RowIndex > -1 && e.ColumnIndex == -1) //select row itself not a cell within the row
                {
                    dgv.CurrentCell = dgv.Rows[e.RowIndex].Cells[0];
                    dgv.Rows[e.RowIndex].Selected = true;
                }
            }
        }

        /// <summary>
        /// Counts distinct row indexes among the selected cells and stops at the second one. For
        /// example, cells (0,1) and (0,2) give false, while (0,1) and (2,1) give true.
        /// </summary>
        private bool IsMultipleMappingItemsSelected()
        {
            if (this.MBSrvDataGridView == null)
                return false;

            List<int> lstRowIndex = new List<int>();
            foreach (DataGridViewCell cell in this.MBSrvDataGridView.SelectedCells)
            {
                if (!lstRowIndex.Exists(delegate(int index) { return index == cell.RowIndex; }))
                {
                    lstRowIndex.Add(cell.RowIndex);
                    if (lstRowIndex.Count > 1)
                        return true;
                }
            }
            return lstRowIndex.Count > 1;
        }

        /// <summary>
        /// Sets the current cell, then reapplies the given selection, except cells of the trailing
        /// empty row. A failure to set the current cell is logged.
        /// </summary>
        private void UpdateCurCell(DataGridView dgv, DataGridViewCell cell, DataGridViewSelectedCellCollection selectedCells)
        {
            if (dgv != null)
            {
                try
                {
                    dgv.CurrentCell = cell;

                    //when clicked on a white space below the last item, clear the selected cells by recollecting the cells
                    if (selectedCells != null)
                    {
                        foreach (DataGridViewCell c in selectedCells)
                        {
                            if (IsNewCreatedEmptyRow(c.RowIndex))
                            {
                                c.Selected = false;
                            }
                            else
                            {
                                c.Selected = true;
                            }
                        }
                    }
                }
                catch (InvalidOperationException ie)
                {
                    Logger.DebugFormat("Excpetion occur: {0}", ie.Message);
                }
            }
        }
        /// <summary>
        /// True while a modal selector or a CellEndEdit is in progress; SetCurCellToNull does
        /// nothing while it is set.
        /// </summary>
        private bool suspendForceSelectLastValidItem = false;

        /// <summary>
        /// Runs through BeginInvoke. It clears the current cell only when the table is empty or its
        /// last item has no variable, parent, type or address, so focus does not rest on a blank
        /// trailing entry.
        /// </summary>
        private void SetCurCellToNull(object sender)
        {
            if (suspendForceSelectLastValidItem)
            {
                return;
            }
            DataGridView dgv = sender as DataGridView;

            if (this.mbMapTable != null && dgv != null)
            {
                DataGridViewSelectedCellCollection selectedCells = dgv.SelectedCells;

                if (this.mbMapTable.MappingTable != null)
                {
                    try
                    {
                        if (this.mbMapTable.MappingTable.Count > 0)
                        {
                            ModbusServerMapping mapItem = this.mbMapTable.MappingTable[this.mbMapTable.MappingTable.Count - 1];

                            if (mapItem != null && String.IsNullOrEmpty(mapItem.VariableName) && String.IsNullOrEmpty(mapItem.ParentName) && String.IsNullOrEmpty(mapItem.VariableDataType) && String.IsNullOrEmpty(mapItem.ModbusAddress))
                            {
                                UpdateCurCell(dgv, null, selectedCells);
                            }
                        }
                        else
                        {
                            UpdateCurCell(dgv, null, selectedCells);
                        }
                    }
                    catch (InvalidOperationException ie)
                    {
                        Logger.DebugFormat("SetCurCellToNull: Exception occur - {0}", ie.Message);
                    }
                }
            }
        }

        #region Check CheckIsNewCreatedEmptyRowLess than or equal -1
        /// <summary>
        /// True only for the last grid row when columns 0 to 2 are all empty. With 4 rows, a blank
        /// row at index 3 gives true and a blank row at index 2 gives false. A disposed grid or a
        /// missing table also gives false.
        /// </summary>
        private bool IsNewCreatedEmptyRow(int rowIndex)
        {
            bool isEmptyRow = false;
            if (this.MBSrvDataGridView != null && !MBSrvDataGridView.IsDisposed && this.mbMapTable != null)
            {
                //It is the last created empty row
                if (this.MBSrvDataGridView.Rows.Count > 0 && rowIndex == this.MBSrvDataGridView.Rows.Count - 1)
                {
                    //The value of first cell is null or empty
                    if (this.MBSrvDataGridView.Rows[rowIndex].Cells[0].Value == null || String.IsNullOrEmpty(this.MBSrvDataGridView.Rows[rowIndex].Cells[0].Value.ToString()))
                    {
                        //The value of second cell is null or empty
                        if (this.MBSrvDataGridView.Rows[rowIndex].Cells[1].Value == null || String.IsNullOrEmpty(this.MBSrvDataGridView.Rows[rowIndex].Cells[1].Value.ToString()))
                        {
                            //The value of third cell is null or empty
                            if (this.MBSrvDataGridView.Rows[rowIndex].Cells[2].Value == null || String.IsNullOrEmpty(this.MBSrvDataGridView.Rows[rowIndex].Cells[2].Value.ToString()))
                            {
                                isEmptyRow = true;
                            }
                        }
                    }
                }
            }
            return isEmptyRow;
        }
        #endregion
    }
}
