/*
 * Shows the Windows common Save As dialog through GetSaveFileName with a hook procedure, and adds
 * an include-revisions checkbox to it when IsDeveloperEdition is set. The caller sets InitDir,
 * Filter, DefaultExt, FileName and IsDeveloperEdition, then calls ShowDialog. ShowDialog records
 * the owner's screen, builds the native structure and blocks in GetSaveFileName while HookProc
 * handles the dialog's messages. HookProc centers the dialog on that screen and creates the
 * checkbox on init, reads the checkbox when the user confirms, and destroys it on teardown. After
 * OK, FileName holds the returned path and IncludeRevisions holds the checkbox state.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using RA.CCW.Micro800.Globalization;
using System.IO;

namespace TorvaZa.GarriTia.Micro800DeviceDetailsFeaturePages.ArchiveManagerUI
{
	public class ExportDialogWithOptions
	{
		[DllImport("Comdlg32.dll", SetLastError = true, CharSet = CharSet.Auto)]
		private static extern bool GetSaveFileName([In, Out] ref OPENFILENAME lpofn);

		[DllImport("Comdlg32.dll")]
		private static extern int CommDlgExtendedError();

		[DllImport("user32.dll")]
		private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

		[DllImport("user32.dll")]
		private static extern bool GetWindowRect(int hWnd, ref RECT lpRect);

		[DllImport("user32.dll")]
		private static extern int GetParent(int hWnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern bool SetWindowText(int hWnd, string lpString);

		[DllImport("user32.dll")]
		private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int SendMessage(int hWnd, int Msg, int wParam, string lParam);

		[DllImport("user32.dll")]
		private static extern bool DestroyWindow(int hwnd);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int GetDlgItem(int hDlg, int nIdDlgItem);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int CreateWindowEx
			(int dwExStyle, string lpClassName,
			string lpWindowName, uint dwStyle, int x, int y,
			int nWidth, int nHeight, int hWndParent,
			int hMenu, int hInstance, int lpParam);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		private static extern int FindWindowEx(IntPtr parentHandle, IntPtr childAfter,
							string className, string windowTitle);

		[DllImport("user32.dll")]
		private static extern bool ScreenToClient(int hWnd, ref POINT lpPoint);

		delegate int OFNHookProcDelegate(int hdlg, int msg, int wParam,
											int lParam);

		const int OFN_ENABLEHOOK = 0x00000020;
		const int OFN_EXPLORER = 0x00080000;
		const int OFN_HIDEREADONLY = 0x00000004;
		const int OFN_NOTESTFILECREATE = 0x00010000;
		const int OFN_PATHMUSTEXIST = 0x00000800;
		const int SWP_NOZORDER = 0x0004;
		const int WM_DESTROY = 0x0002;
		const int WM_SETFONT = 0x0030;
		const int WM_GETFONT = 0x0031;
		const int BM_GETCHECK = 0x00F0;
		const int BM_SETCHECK = 0x00F1;
		const UInt32 WS_VISIBLE = 0x10000000;
		const UInt32 WS_CHILD = 0x40000000;
		const UInt32 WS_TABSTOP = 0x00010000;
		const UInt32 BS_AUTOCHECKBOX = 0x00000003;
		const int BST_UNCHECKED = 0x0000;
		/// <summary>
		/// The hex value is above int.MaxValue, so it is cast unchecked and stored as a negative
		/// int.
		/// </summary>
		const int CDN_FILEOK = unchecked((int)0xFFFFFDA2);
		const int WM_NOTIFY = 78;
		const int WM_INITDIALOG = 272;

		/// <summary>
		/// Sequential layout means field order and sizes must match the native structure; the last
		/// three Int32 fields take 12 bytes, which ShowDialog relies on.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
		private struct OPENFILENAME
		{
			public Int32 lStructSize;
			public IntPtr hwndOwner;
			public Int32 hInstance;

			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrFilter;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrCustomFilter;
			public Int32 nMaxCustFilter;
			public Int32 nFilterIndex;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrFile;
			public Int32 nMaxFile;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrFileTitle;
			public Int32 nMaxFileTitle;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrInitialDir;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrTitle;
			public Int32 Flags;
			public Int16 nFileOffset;
			public Int16 nFileExtension;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpstrDefExt;
			public Int32 lCustData;
			public OFNHookProcDelegate lpfnHook;
			[MarshalAs(UnmanagedType.LPTStr)] public string lpTemplateName;
			public Int32 pvReserved;
			public Int32 dwReserved;
			public Int32 FlagsEx;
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

		/// <summary>
		/// Header read from the pointer passed in lParam with WM_NOTIFY; only Code is checked.
		/// </summary>
		private struct NMHDR
		{
			public int HwndFrom;
			public int IdFrom;
			public int Code;
		}

		/// <summary>
		/// Zero means no checkbox was created, so WM_DESTROY skips DestroyWindow.
		/// </summary>
		private int _chbHandle = 0;
		/// <summary>
		/// Set by ShowDialog before GetSaveFileName, because WM_INITDIALOG reads its Bounds.
		/// </summary>
		private Screen _activeScreen;
		/// <summary>
		/// Written by the hook when the user confirms and read back through IncludeRevisions.
		/// </summary>
		private bool _includeRevisions;

		/// <summary>
		/// Returns 0 for every message, so the dialog's default handling always continues. hdlg is
		/// the hook's child dialog, and the visible window is its parent.
		/// </summary>
		private int HookProc(int hdlg, int msg, int wParam, int lParam)
		{
			switch (msg)
			{
				case WM_INITDIALOG:
					{
						Rectangle bounds = _activeScreen.Bounds;

						RECT parentRect = new RECT();
						int parent = GetParent(hdlg);
						GetWindowRect(parent, ref parentRect);

						// Centers on the owner's screen, e.g. Left 1920, Right 3840, width 600
						// gives x = (3840 + 1920 - 600) / 2 = 2580, the middle of a second
						// monitor.
						int x = (bounds.Right + bounds.Left - (parentRect.Right - parentRect.Left)) / 2;
						int y = (bounds.Bottom + bounds.Top - (parentRect.Bottom - parentRect.Top)) / 2;

						// The height grows by 32 pixels to make room for the checkbox placed below
						// the label.
						SetWindowPos(parent, 0, x, y, parentRect.Right - parentRect.Left, parentRect.Bottom - parentRect.Top + 32, SWP_NOZORDER);

						int fileTypeLabelHandle = GetDlgItem(parent, 1089);
						RECT fileTypeLabelRect = new RECT();
						GetWindowRect(fileTypeLabelHandle, ref fileTypeLabelRect);

						POINT position = new POINT
						{
							X = fileTypeLabelRect.Left,
							Y = fileTypeLabelRect.Bottom
						};
						// Child window positions are relative to the parent's client area, so the
						// label's screen corner is converted first.
						ScreenToClient(parent, ref position);

						if (IsDeveloperEdition)
						{
							int checkBoxHwnd = CreateWindowEx(0, "button", "openAfterSaveChb",
										WS_TABSTOP | WS_CHILD | WS_VISIBLE | BS_AUTOCHECKBOX,
																  position.X, position.Y + 12, 160, 25, parent, 0, 0, 0);

							SetWindowText(checkBoxHwnd, PresentationAndUIRes.IncludeProjectArchivesCaption);
							// Copies the label's font so the checkbox text matches the dialog.
							int fnt = SendMessage(fileTypeLabelHandle, WM_GETFONT, 0, 0);
							SendMessage(checkBoxHwnd, WM_SETFONT, fnt, 0);
							// Sending 0 leaves the box unchecked, whatever IncludeRevisions held
							// before.
							SendMessage(checkBoxHwnd, BM_SETCHECK, 0, 0);
							_chbHandle = checkBoxHwnd;
						}
						break;
					}
				case WM_NOTIFY:
					{
						if (IsDeveloperEdition)
						{
							// Only CDN_FILEOK updates the flag; any state other than unchecked
							// counts as true. A cancel leaves the earlier value.
							NMHDR nmhdri = (NMHDR)System.Runtime.InteropServices.Marshal.PtrToStructure(new System.IntPtr(lParam), typeof(NMHDR));
							if (nmhdri.Code == CDN_FILEOK)
								_includeRevisions = !(SendMessage(_chbHandle, BM_GETCHECK, 0, 0) == BST_UNCHECKED);
						}
						break;
					}
				case WM_DESTROY:
					{
						if (IsDeveloperEdition && _chbHandle != 0)
						{
							DestroyWindow(_chbHandle);
						}
						break;
					}
			}
			return 0;
		}

		public string InitDir { get; set; }

		string _defaultExt = "";
		public string DefaultExt
		{
			get { return _defaultExt; }
			set { _defaultExt = value; }
		}

		string _filter = "";
		public string Filter
		{
			get { return _filter; }
			set { _filter = value; }
		}

		string _fileName = "";
		public string FileName
		{
			get { return _fileName; }
			set { _fileName = value; }
		}

		public bool IncludeRevisions
		{
			get { return _includeRevisions; }
			set { _includeRevisions = value; }
		}

		public bool IsDeveloperEdition { get; set; }

		/// <summary>
		/// Blocks until the dialog closes; returns OK or Cancel, and throws ApplicationException
		/// with the extended error code on failure.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog(IWin32Window parent)
		{
			OPENFILENAME ofn = new OPENFILENAME();

			ofn.lStructSize = Marshal.SizeOf(ofn);
			// Pipe separators become null characters plus one extra null, e.g. "Archive|*.zip"
			// becomes "Archive\0*.zip\0".
			ofn.lpstrFilter = _filter.Replace('|', '\0') + '\0';
			ofn.lpstrInitialDir = InitDir;
			// 512 spaces are appended to give the returned path room, and nMaxFile is set to the
			// padded length.
			ofn.lpstrFile = _fileName + new string(' ', 512);
			ofn.nMaxFile = ofn.lpstrFile.Length;
			ofn.lpstrFileTitle = Path.GetFileName(_fileName) + new string(' ', 512);
			ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
			ofn.lpstrTitle = PresentationAndUIRes.ExportProjectDialogTitle;
			ofn.lpstrDefExt = _defaultExt;

			// The screen holding the owner window decides where HookProc centers the dialog.
			IntPtr hwnd = parent.Handle;
			ofn.hwndOwner = parent.Handle;
			_activeScreen = Screen.FromHandle(hwnd);
			ofn.Flags = OFN_EXPLORER | OFN_HIDEREADONLY | OFN_NOTESTFILECREATE | OFN_PATHMUSTEXIST | OFN_ENABLEHOOK;
			ofn.lpfnHook = HookProc;

			// Outside Win32NT the size drops by 12 bytes, which excludes pvReserved, dwReserved
			// and FlagsEx (3 × 4 bytes).
			if (Environment.OSVersion.Platform != PlatformID.Win32NT)
				ofn.lStructSize = ofn.lStructSize - 12;

			bool retval = GetSaveFileName(ref ofn);

			if (retval == false)
			{
				// A false result with error 0 means the user cancelled; a nonzero code is a real
				// failure.
				int lerror = CommDlgExtendedError();
				if (lerror != 0)
				{
					// Error
					throw new ApplicationException("Couldn't show export dialog - " + lerror);
				}
				else
				{
					// Dialog canceled
					return DialogResult.Cancel;
				}
			}
			else
			{
				// Only a successful return replaces FileName.
				_fileName = ofn.lpstrFile;
				return DialogResult.OK;
			}
		}
	}
}
