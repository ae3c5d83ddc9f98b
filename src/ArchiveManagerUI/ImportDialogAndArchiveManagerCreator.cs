/*
 * Provides the entry points for archive work. ArchiveManagerCreator shows the archive manager as a
 * modal child of the main window, runs export through ExportDialogWithOptions, and runs import
 * through a Windows Forms OpenFileDialog. After a confirmed export or import, the chosen folder is
 * stored as ImportExportPath when it differs from the folder the dialog started in. ImportDialog
 * is a separate open-file dialog that calls GetOpenFileName directly with a hook procedure. Its
 * ShowDialog records the owner's screen before the call, because HookProc reads it to place the
 * dialog on that screen when the dialog initialises.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Interop;
using System.Runtime.InteropServices;

using TorvaZa.GarriTia.DeviceConfigurationPresenterInterface.ViewModel.ProjectArchive;
using System.Drawing.Printing;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ArchiveManagerUI
{
    public class ImportDialog
    {
        /// <summary>
        /// Mirrors the native open-file structure field for field, so the field order must not
        /// change. CharSet.Auto marshals the LPTStr strings as Unicode on NT systems, matching the
        /// GetOpenFileName entry point chosen by the same setting.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet= CharSet.Auto)]
        private struct OPENFILENAME
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public int hInstance;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFilter;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrCustomFilter;
            public int nMaxCustFilter;
            public int nFilterIndex;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFile;
            public int nMaxFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFileTitle;
            public int nMaxFileTitle;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrInitialDir;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrTitle;
            public int Flags;
            public short nFileOffset;
            public short nFileExtension;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrDefExt;
            public int lCustData;
            /// <summary>
            /// Marshalled as a native function pointer that the dialog calls for its messages while
            /// OFN_ENABLEHOOK is set.
            /// </summary>
            public OFNHookProcDelegate lpfnHook;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpTemplateName;
            /// <summary>
            /// These last three ints take 12 bytes, the amount ShowDialog subtracts from
            /// lStructSize when not running on NT.
            /// </summary>
            public int pvReserved;
            public int dwReserved;
            public int FlagsEx;
        }

        private struct POINT
        {
            public int X;
            public int Y;
        }

        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [DllImport("Comdlg32.dll", SetLastError = true, CharSet= CharSet.Auto)]
        private static extern bool GetOpenFileName(ref OPENFILENAME lpofn);

        [DllImport("Comdlg32.dll")]
        private static extern int CommDlgExtendedError();

        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll", EntryPoint = "GetWindowRect")]
        private static extern bool GetWindowRect(int hWnd, ref RECT lpRect);

        [DllImport("user32.dll", EntryPoint = "GetParent")]
        private static extern int GetParent(int hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetDlgItem(int hDlg, int nIdDlgItem);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(int hWnd, ref POINT lpPoint);

        /// <summary>
        /// Combined in ShowDialog. OFN_ENABLEHOOK makes the dialog call lpfnHook, and OFN_EXPLORER
        /// gives the Explorer-style dialog, in which the hook runs in a child of the visible
        /// window.
        /// </summary>
        private const int OFN_ENABLEHOOK = 0x00000020;
        private const int OFN_EXPLORER = 0x00080000;
        private const int OFN_HIDEREADONLY = 0x00000004;
        private const int OFN_NOTESTFILECREATE = 0x00010000;
        private const int OFN_PATHMUSTEXIST = 0x00000800;

        private const int WM_INITDIALOG = 0x0110;
        private const int SWP_NOZORDER = 4;

        private string _defaultExt = "";
        private string _filter = "";
        private string _fileName = "";

        // This will set the default screen for the dialog to open in.
        private Screen _activeScreen;

        private delegate int OFNHookProcDelegate(int hdlg, int msg, int wParam, int lParam);

        public string InitDir { get; set; }

        public string DefaultExt
        {
            get {return this._defaultExt;}
            set { this._defaultExt = value; }
        }

        public string Filter
        {
            get { return this._filter; }
            set { this._filter = value; }
        }

        public string FileName
        {
            get { return this._fileName; }
            set { this._fileName = value; }
        }

        #region Methods

        /// <summary>
        /// Acts only on WM_INITDIALOG, and returning 0 for every message leaves default processing
        /// to the dialog. With OFN_EXPLORER, hdlg is a child dialog, so GetParent gives the visible
        /// dialog window that is moved and resized.
        /// </summary>
        private int HookProc(int hdlg, int msg, int wParam, int lParam)
        {
            if (msg == WM_INITDIALOG)
            {
                Rectangle bounds = _activeScreen.Bounds;
                RECT rect = new RECT();
                int parent = GetParent(hdlg);
                GetWindowRect(parent, ref rect);
                // The dialog is placed at 100,100 on the owner's screen and kept at its current
                // width, while its height grows by 32 pixels.
                int left = bounds.Left + 100;
                int top = bounds.Top + 100;
                SetWindowPos(parent, 0, left, top, rect.Right - rect.Left, rect.Bottom - rect.Top + 32, SWP_NOZORDER);

                int FilterCombox = GetDlgItem(parent, 0x461);
                RECT comrect = new RECT();
                GetWindowRect(FilterCombox, ref comrect);

                POINT point = new POINT { X = comrect.Left, Y = comrect.Bottom };
                ScreenToClient(parent, ref point);
            }
            return 0;
        }

        public DialogResult ShowDialog(System.Windows.Forms.IWin32Window parent)
        {
            // Builds the native structure from the properties and shows the dialog modally on the
            // owner. It returns OK with FileName set to the chosen path, or Cancel when the user
            // closes the dialog; a dialog failure throws instead.
            var ofn = new OPENFILENAME();

            ofn.lStructSize = Marshal.SizeOf(ofn);
            // Native filters are null-separated pairs followed by an extra null: "Text|*.txt"
            // becomes "Text\0*.txt\0", and marshalling adds the final terminator.
            ofn.lpstrFilter = _filter.Replace('|', '\0') + '\0';
            
            ofn.lpstrInitialDir = this.InitDir;
            // The 512 padding spaces give the dialog room to write back a path longer than the
            // initial name, and nMaxFile reports that capacity, e.g. 512 characters when FileName
            // is empty.
            ofn.lpstrFile = _fileName + new string(' ', 512);
            ofn.nMaxFile = ofn.lpstrFile.Length;
            ofn.lpstrFileTitle = Path.GetFileName(_fileName) + new string(' ', 512);
            ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
            ofn.lpstrTitle = RA.CCW.Micro800.Globalization.PresentationAndUIRes.ImportProjectDialogTitle;
            ofn.lpstrDefExt = _defaultExt;

            IntPtr hwndOwner = parent.Handle;
            ofn.hwndOwner = parent.Handle;

            // Must be set before GetOpenFileName, because HookProc reads _activeScreen while the
            // dialog is initialising.
            _activeScreen = Screen.FromHandle(hwndOwner);

            ofn.Flags = OFN_HIDEREADONLY | OFN_ENABLEHOOK | OFN_EXPLORER | OFN_NOTESTFILECREATE | OFN_PATHMUSTEXIST;
            ofn.lpfnHook = HookProc;

            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                // Not running on NT - leave out the trailing structure members
                ofn.lStructSize -= 12;
            }

            // On success the marshalled buffer is read back into _fileName, so FileName then
            // returns the selected path.
            if (GetOpenFileName(ref ofn) != false)
            {
                this._fileName = ofn.lpstrFile;
                return DialogResult.OK;
            }
            else
            {
                // CommDlgExtendedError returns 0 when the user cancelled or closed the dialog and
                // a nonzero code when the dialog itself failed; only the nonzero case throws.
                int err = CommDlgExtendedError();
                if (err != 0)
                {
                    throw new ApplicationException("Couldn't show import dialog - " + err);
                }

                return DialogResult.Cancel;
            }
        }

        #endregion
    }

    public static class ArchiveManagerCreator
    {
        /// <summary>
        /// Both values come from localized resources and are read once, when the class is first
        /// used. They supply DefaultExt and Filter for the export and import dialogs.
        /// </summary>
        public static string CcwArchiveExtension = RA.CCW.Micro800.Globalization.PresentationAndUIRes.CCWArchiveExtension;
        public static string CcwArchiveFilter = RA.CCW.Micro800.Globalization.PresentationAndUIRes.CCWArchiveFileExtension;

        /// <summary>
        /// Creates a fresh view model and window on each call and blocks in ShowDialog until the
        /// window closes, either by the user or through the view model's CloseWindow event.
        /// </summary>
        public static void ShowArchiveManagerWindow()
        {
            ArchiveManagerViewModel viewModel = new ArchiveManagerViewModel();

            ArchiveManager archiveManagerWindow = new ArchiveManager(viewModel);

            // Subscribe to the CloseWindow event so that the view can close itself
            viewModel.CloseWindow += (s) =>  { archiveManagerWindow.Close(); };

            // Following is required for a child dialog.
            WindowInteropHelper wi = new WindowInteropHelper(archiveManagerWindow);
            // Assigning the main window's handle as owner keeps the archive manager in front of
            // the main window while it is open.
            wi.Owner = TorvaZa.GarriTia.CCWUtilities.MainWindowWrapper.GetMainWindow().Handle;

            archiveManagerWindow.ShowDialog();
        }

        /// <summary>
        /// ImportExportManager.ExportProject runs only for a confirmed dialog, receiving the chosen
        /// path and the revisions option; a cancelled dialog changes nothing.
        /// </summary>
        public static void ExecuteExportOperation()
        {
            string exportFilePath;
            bool includeRevisionFiles;
            
            ExportDialogWithOptions exportDialog = new ExportDialogWithOptions();

            exportDialog.DefaultExt = CcwArchiveExtension;
            exportDialog.Filter = CcwArchiveFilter;

            // only show export options in dev edition
            exportDialog.IsDeveloperEdition = ImportExportManager.IsDeveloperEdition;

            exportDialog.InitDir = ImportExportManager.ImportExportPath;
            System.Windows.Forms.DialogResult dialogResult = exportDialog.ShowDialog(CCWUtilities.MainWindowWrapper.GetMainWindow());
            
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                exportFilePath = exportDialog.FileName;
                includeRevisionFiles = exportDialog.IncludeRevisions;
                ImportExportManager.ExportProject(exportFilePath, includeRevisionFiles);

                // update path in preferences file
                string directoryName = Path.GetDirectoryName(exportFilePath);
                // The folder is stored only when it differs from the starting folder. For example,
                // starting in D:\Archives and exporting to D:\Out\a stores D:\Out. string.Equals
                // compares ordinally, so a folder differing only in letter case is also stored.
                if (!exportDialog.InitDir.Equals(directoryName))
                {
                    ImportExportManager.ImportExportPath = directoryName;
                }
            }
        }

        public static void ExecuteImportOperation()
        {
            string path;

            OpenFileDialog fileDialog = new OpenFileDialog();
            // The dialog refuses names of files that do not exist, so ImportProject receives a
            // path that existed when it was chosen.
            fileDialog.CheckFileExists = true;
            fileDialog.DefaultExt = CcwArchiveExtension;
            fileDialog.InitialDirectory = ImportExportManager.ImportExportPath;
            fileDialog.Filter = CcwArchiveFilter;
            fileDialog.Title = RA.CCW.Micro800.Globalization.PresentationAndUIRes.ImportProjectDialogTitle;
            System.Windows.Forms.DialogResult dialogResult = fileDialog.ShowDialog(CCWUtilities.MainWindowWrapper.GetMainWindow());

            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                path = fileDialog.FileName;
                ImportExportManager.ImportProject(path);

                // update path in preferences file
                string directoryName = Path.GetDirectoryName(path);
                // Same rule as export: the import folder replaces ImportExportPath only when it
                // differs from the starting folder.
                if (!fileDialog.InitialDirectory.Equals(directoryName))
                {
                    ImportExportManager.ImportExportPath = directoryName;
                }
            }
        }
    }
}
