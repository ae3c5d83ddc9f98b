// Stand-in for the IDE's main window: the host registers its window, which owns the dialogs of the pages.
namespace TorvaZa.GarriTia.CCWUtilities
{
    using System;
    using System.Windows.Forms;

    public static class MainWindowWrapper
    {
        private static IWin32Window mainWindow;

        public static void SetMainWindow(IWin32Window window)
        {
            mainWindow = window;
        }

        public static IWin32Window GetMainWindow()
        {
            return mainWindow ?? new NativeWindowHandle(IntPtr.Zero);
        }

        private class NativeWindowHandle : IWin32Window
        {
            public NativeWindowHandle(IntPtr handle)
            {
                Handle = handle;
            }

            public IntPtr Handle { get; private set; }
        }
    }
}
