using System;
using System.Diagnostics;
using ObroVik.AddIns.XL;

namespace ObroVik.AddIns.Common {
    public static class obdelixHtmlHelp {
        /// <summary>
        /// Opens the help page in the browser with the Excel version as a query parameter.
        /// </summary>
        public static void ShowHelpWithHostVersion(string link, string topic) {
            string url = link + (link.Contains("?") ? "&" : "?") + "excel=" + obdelixExcelUtils.Application.excelApp.Version
                + (string.IsNullOrEmpty(topic) ? string.Empty : "#" + topic);
            // Process.Start(url) fails under Mono; there the desktop's opener is called.
            if (Environment.OSVersion.Platform == PlatformID.Unix) {
                Process.Start("xdg-open", "\"" + url + "\"");
            } else {
                Process.Start(url);
            }
        }
    }
}
