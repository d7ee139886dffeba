using System.Runtime.InteropServices;

namespace System.Menus
{
    /// <summary>
    /// The window menu of a form.
    /// </summary>
    public static class SystemMenu
    {
        #region Native
        private const uint SC_CLOSE = 0xF060;
        private const uint MF_BYCOMMAND = 0x0000;
        private const uint MF_GRAYED = 0x0001;

        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool EnableMenuItem(IntPtr hMenu, uint uIDEnableItem, uint uEnable);
        #endregion

        #region Methods
        /// <summary>
        /// Greys the window's close box, so the form closes only through its own buttons. Off
        /// Windows there is no user32 window menu to grey.
        /// </summary>
        public static void DisableX(IntPtr handle)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                return;

            EnableMenuItem(GetSystemMenu(handle, false), SC_CLOSE, MF_BYCOMMAND | MF_GRAYED);
        }
        #endregion
    }
}
