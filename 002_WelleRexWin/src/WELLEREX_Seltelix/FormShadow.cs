/*
 * Gives a form a shadow drawn by the Desktop Window Manager. ApplyShadow first turns on non-client
 * rendering for the form's handle, then extends the window frame one pixel into the client area on
 * each side.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace WelleRex
{
    internal class FormShadow
    {
        /// <summary>
        /// Sequential layout and this field order must match the native MARGINS structure, because
        /// it is passed by reference to dwmapi.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MARGINS
        {
            public int cxLeftWidth;
            public int cxRightWidth;
            public int cyTopHeight;
            public int cyBottomHeight;
        }

        [DllImport("dwmapi.dll")]
        private static extern int DwmSetWindowAttribute(IntPtr hwnd, int attr, ref int attrValue, int attrSize);

        [DllImport("dwmapi.dll")]
        private static extern int DwmExtendFrameIntoClientArea(IntPtr hwnd, ref MARGINS margins);

        public void ApplyShadow(Form form)
        {
            int DWMWA_NCRENDERING_POLICY = 2;
            int DWMNCRP_ENABLED = 2;
            DwmSetWindowAttribute(form.Handle, DWMWA_NCRENDERING_POLICY, ref DWMNCRP_ENABLED, sizeof(int));

            MARGINS margins = new MARGINS
            {
                cxLeftWidth = 1,
                cxRightWidth = 1,
                cyTopHeight = 1,
                cyBottomHeight = 1
            };
            DwmExtendFrameIntoClientArea(form.Handle, ref margins);
        }
    }
}
