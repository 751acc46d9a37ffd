using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obbetro.UserControls
{
    public delegate void UpdateCheckBox();

    #region Structures

    /// <summary>
    /// Sequential layout, so field order fixes the marshalled offsets; it follows the native MSG
    /// (hwnd, message, wParam, lParam, time, pt). IntPtr fields are 4 or 8 bytes depending on
    /// process bitness.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Msg
    {
        public IntPtr Hwnd;
        public int Message;
        public IntPtr WParam;
        public IntPtr LParam;
        public int Time;
        public int PtX;
        public int PtY;
    }
    #endregion
}
