using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Obbetro.UserControls
{
    public delegate void UpdateCheckBox();

    #region Structures

    /// <summary>
    /// Sequential layout, so field order fixes the marshalled offsets. IntPtr fields are 4 or 8
    /// bytes depending on process bitness.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct Msg
    {
        public IntPtr Hwnd;
        public IntPtr LParam;
        public int Message;
        public int PtX;
        public int PtY;
        public int Time;
        public IntPtr WParam;
    }
    #endregion
}
