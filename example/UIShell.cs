// Stand-in for the IDE's UI shell as Visual Studio's dialogs reach it: modal dialogs may open, owned by the main window.
namespace HostExample
{
    using System;
    using Microsoft.VisualStudio.Shell.Interop;
    using TorvaZa.GarriTia.CCWUtilities;

    /// <summary>
    /// The host's UI shell as the Visual Studio dialogs reach it: a modal dialog may open, owned by the main window.
    /// Nothing else of the IDE's shell is offered.
    /// </summary>
    internal class UIShell : IVsUIShell, SVsUIShell
    {
        /// <summary>
        /// HRESULT success code, returned only by the two members that act: GetDialogOwnerHwnd and
        /// EnableModeless.
        /// </summary>
        private const int S_OK = 0;
        /// <summary>
        /// HRESULT for a member that is not implemented. 0x80004001 is 2147500033 as an unsigned
        /// number, which is above int.MaxValue, so the cast needs unchecked and gives -2147467263.
        /// </summary>
        private const int E_NOTIMPL = unchecked((int)0x80004001);

        /// <summary>
        /// Every member except GetDialogOwnerHwnd and EnableModeless follows this shape. Out
        /// parameters get their default (null or zero) because C# requires them to be assigned
        /// before return, and E_NOTIMPL is returned. A caller that turns failed HRESULTs into
        /// exceptions therefore throws here instead of reading the defaults.
        /// </summary>
        int IVsUIShell.GetToolWindowEnum(out Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames ppenum)
        {
            ppenum = default(Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames);
            return E_NOTIMPL;
        }

        int IVsUIShell.GetDocumentWindowEnum(out Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames ppenum)
        {
            ppenum = default(Microsoft.VisualStudio.Shell.Interop.IEnumWindowFrames);
            return E_NOTIMPL;
        }

        /// <summary>
        /// No tool window is found or created, so a caller gets a null frame together with the
        /// failure code.
        /// </summary>
        int IVsUIShell.FindToolWindow(uint grfFTW, ref System.Guid rguidPersistenceSlot, out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            return E_NOTIMPL;
        }

        int IVsUIShell.CreateToolWindow(uint grfCTW, uint dwToolWindowId, object punkTool, ref System.Guid rclsidTool, ref System.Guid rguidPersistenceSlot, ref System.Guid rguidAutoActivate, Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp, string pszCaption, int[] pfDefaultPosition, out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            return E_NOTIMPL;
        }

        /// <summary>
        /// Document windows are not hosted either; the doc view and doc data pointers are not
        /// touched.
        /// </summary>
        int IVsUIShell.CreateDocumentWindow(uint grfCDW, string pszMkDocument, Microsoft.VisualStudio.Shell.Interop.IVsUIHierarchy pUIH, uint itemid, IntPtr punkDocView, IntPtr punkDocData, ref System.Guid rguidEditorType, string pszPhysicalView, ref System.Guid rguidCmdUI, Microsoft.VisualStudio.OLE.Interop.IServiceProvider psp, string pszOwnerCaption, string pszEditorCaption, int[] pfDefaultPosition, out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            return E_NOTIMPL;
        }

        /// <summary>
        /// No error information is stored, so GetErrorInfo below has nothing to return and gives
        /// null text.
        /// </summary>
        int IVsUIShell.SetErrorInfo(int hr, string pszDescription, uint dwReserved, string pszHelpKeyword, string pszSource)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.ReportErrorInfo(int hr)
        {
            return E_NOTIMPL;
        }

        /// <summary>
        /// The one member that yields data. Callers asking where to parent a modal dialog get the
        /// handle of the window MainWindowWrapper.GetMainWindow returns. It is looked up again on
        /// each call, so a window created after this UIShell still counts.
        /// </summary>
        int IVsUIShell.GetDialogOwnerHwnd(out IntPtr phwnd)
        {
            phwnd = MainWindowWrapper.GetMainWindow().Handle;
            return S_OK;
        }

        /// <summary>
        /// Returns success for both enabling (nonzero) and disabling (0) without changing anything.
        /// Callers that switch modeless windows off around a modal dialog and back on afterwards
        /// carry on normally.
        /// </summary>
        int IVsUIShell.EnableModeless(int fEnable)
        {
            return S_OK;
        }

        /// <summary>
        /// pfCanceled is 0, meaning not cancelled, but with E_NOTIMPL nothing was saved and
        /// pbstrDocumentNew is null.
        /// </summary>
        int IVsUIShell.SaveDocDataToFile(Microsoft.VisualStudio.Shell.Interop.VSSAVEFLAGS grfSave, object pPersistFile, string pszUntitledPath, out string pbstrDocumentNew, out int pfCanceled)
        {
            pbstrDocumentNew = default(string);
            pfCanceled = default(int);
            return E_NOTIMPL;
        }

        int IVsUIShell.SetupToolbar(IntPtr hwnd, Microsoft.VisualStudio.Shell.Interop.IVsToolWindowToolbar ptwt, out Microsoft.VisualStudio.Shell.Interop.IVsToolWindowToolbarHost pptwth)
        {
            pptwth = default(Microsoft.VisualStudio.Shell.Interop.IVsToolWindowToolbarHost);
            return E_NOTIMPL;
        }

        /// <summary>
        /// The host window is not brought to the front.
        /// </summary>
        int IVsUIShell.SetForegroundWindow()
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.TranslateAcceleratorAsACmd(Microsoft.VisualStudio.OLE.Interop.MSG[] pMsg)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.UpdateCommandUI(int fImmediateUpdate)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.UpdateDocDataIsDirtyFeedback(uint docCookie, int fDirty)
        {
            return E_NOTIMPL;
        }

        /// <summary>
        /// There is no property browser to refresh.
        /// </summary>
        int IVsUIShell.RefreshPropertyBrowser(int dispid)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.SetWaitCursor()
        {
            return E_NOTIMPL;
        }

        /// <summary>
        /// Commands are not posted, so a command sent this way never runs.
        /// </summary>
        int IVsUIShell.PostExecCommand(ref System.Guid pguidCmdGroup, uint nCmdID, uint nCmdexecopt, ref object pvaIn)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.ShowContextMenu(uint dwCompRole, ref System.Guid rclsidActive, int nMenuId, Microsoft.VisualStudio.Shell.Interop.POINTS[] pos, Microsoft.VisualStudio.OLE.Interop.IOleCommandTarget pCmdTrgtActive)
        {
            return E_NOTIMPL;
        }

        /// <summary>
        /// No message box is shown. pnResult stays 0, which is not a button result, so a caller
        /// must check the returned code before it reads the answer.
        /// </summary>
        int IVsUIShell.ShowMessageBox(uint dwCompRole, ref System.Guid rclsidComp, string pszTitle, string pszText, string pszHelpFile, uint dwHelpContextID, Microsoft.VisualStudio.Shell.Interop.OLEMSGBUTTON msgbtn, Microsoft.VisualStudio.Shell.Interop.OLEMSGDEFBUTTON msgdefbtn, Microsoft.VisualStudio.Shell.Interop.OLEMSGICON msgicon, int fSysAlert, out int pnResult)
        {
            pnResult = default(int);
            return E_NOTIMPL;
        }

        int IVsUIShell.SetMRUComboText(ref System.Guid pguidCmdGroup, uint dwCmdID, string lpszText, int fAddToList)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.SetToolbarVisibleInFullScreen(System.Guid[] pguidCmdGroup, uint dwToolbarId, int fVisibleInFullScreen)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.FindToolWindowEx(uint grfFTW, ref System.Guid rguidPersistenceSlot, uint dwToolWinId, out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            return E_NOTIMPL;
        }

        /// <summary>
        /// The application name is null, so a caller that builds captions from it gets no text.
        /// </summary>
        int IVsUIShell.GetAppName(out string pbstrAppName)
        {
            pbstrAppName = default(string);
            return E_NOTIMPL;
        }

        /// <summary>
        /// pdwRGBval is 0, which is black, if a caller uses it despite the failure code.
        /// </summary>
        int IVsUIShell.GetVSSysColor(Microsoft.VisualStudio.Shell.Interop.VSSYSCOLOR dwSysColIndex, out uint pdwRGBval)
        {
            pdwRGBval = default(uint);
            return E_NOTIMPL;
        }

        int IVsUIShell.SetMRUComboTextW(System.Guid[] pguidCmdGroup, uint dwCmdID, string pwszText, int fAddToList)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.PostSetFocusMenuCommand(ref System.Guid pguidCmdGroup, uint nCmdID)
        {
            return E_NOTIMPL;
        }

        /// <summary>
        /// Back and forward navigation is not kept: this lookup and the previous and next ones
        /// below return no frame, data or object.
        /// </summary>
        int IVsUIShell.GetCurrentBFNavigationItem(out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            pbstrData = default(string);
            ppunk = default(object);
            return E_NOTIMPL;
        }

        int IVsUIShell.AddNewBFNavigationItem(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame pWindowFrame, string bstrData, object punk, int fReplaceCurrent)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.OnModeChange(Microsoft.VisualStudio.Shell.Interop.DBGMODE dbgmodeNew)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.GetErrorInfo(out string pbstrErrText)
        {
            pbstrErrText = default(string);
            return E_NOTIMPL;
        }

        /// <summary>
        /// No shell file or folder dialog is offered. A page that needs one must open its own, as
        /// SaveFileDialogWithOption does with a WinForms SaveFileDialog.
        /// </summary>
        int IVsUIShell.GetOpenFileNameViaDlg(Microsoft.VisualStudio.Shell.Interop.VSOPENFILENAMEW[] pOpenFileName)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.GetSaveFileNameViaDlg(Microsoft.VisualStudio.Shell.Interop.VSSAVEFILENAMEW[] pSaveFileName)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.GetDirectoryViaBrowseDlg(Microsoft.VisualStudio.Shell.Interop.VSBROWSEINFOW[] pBrowse)
        {
            return E_NOTIMPL;
        }

        /// <summary>
        /// A dialog is not centred and keeps the position it chose.
        /// </summary>
        int IVsUIShell.CenterDialogOnWindow(IntPtr hwndDialog, IntPtr hwndParent)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.GetPreviousBFNavigationItem(out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            pbstrData = default(string);
            ppunk = default(object);
            return E_NOTIMPL;
        }

        int IVsUIShell.GetNextBFNavigationItem(out Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame ppWindowFrame, out string pbstrData, out object ppunk)
        {
            ppWindowFrame = default(Microsoft.VisualStudio.Shell.Interop.IVsWindowFrame);
            pbstrData = default(string);
            ppunk = default(object);
            return E_NOTIMPL;
        }

        int IVsUIShell.GetURLViaDlg(string pszDlgTitle, string pszStaticLabel, string pszHelpTopic, out string pbstrURL)
        {
            pbstrURL = default(string);
            return E_NOTIMPL;
        }

        /// <summary>
        /// With no navigation list kept, removing items has nothing to act on.
        /// </summary>
        int IVsUIShell.RemoveAdjacentBFNavigationItem(Microsoft.VisualStudio.Shell.Interop.RemoveBFDirection rdDir)
        {
            return E_NOTIMPL;
        }

        int IVsUIShell.RemoveCurrentNavigationDupes(Microsoft.VisualStudio.Shell.Interop.RemoveBFDirection rdDir)
        {
            return E_NOTIMPL;
        }
    }
}
