/*
 * Display helpers: one checks a window's DPI to choose ribbon tab naming, the other shrinks form
 * fonts on NT 5.x systems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.AddIns.Common {
    public static class DPIUtils {
        /// <summary>
        /// Above 100 % scaling the ribbon tab takes its short name.
        /// </summary>
        public static bool IsShortRibbonTabNames(IntPtr handle) {
            using (Graphics graphics = Graphics.FromHwnd(handle)) {
                // 96 DPI is 100 % scaling, so 120 DPI (125 %) already returns true.
                return graphics.DpiX > 96;
            }
        }

        public static void DecreaseFontSize4XP(Form form) {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && os.Version.Major == 5) {
                // The font shrinks by one in its own unit, for example 8.25 pt to 7.25 pt, and
                // each further call shrinks it again.
                form.Font = new Font(form.Font.FontFamily, form.Font.Size - 1, form.Font.Style, form.Font.Unit);
            }
        }
    }
}
