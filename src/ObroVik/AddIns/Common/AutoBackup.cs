/*
 * Backup support for worksheets. The enabled flag is read from a registry key shared by all
 * products and is false when the value is absent. CreateBackup passes the sheet, title and icon to
 * obdelixExcelUtils.BackupWorksheet and returns its result. Manual is the default action.
 */
using System.Drawing;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.ObdelixControls;
using ObroVik.AddIns.XL;

namespace ObroVik.AddIns.Common {
    public class AutoBackupSettings {
        /// <summary>
        /// Shared by all products, so it is read from a product-independent key.
        /// </summary>
        public bool Enabled {
            get { return obdelixRegSettings.RegGetBoolValue("Software\\Ixnenex\\AutoBackup", "Enabled", false); }
        }
    }

    public static class AutoBackup {
        public static readonly AutoBackupSettings Settings = new AutoBackupSettings();
        public static readonly AutoBackupActions DefaultAutoBackupAction = AutoBackupActions.Manual;

        public static bool CreateBackup(object x, string operation, _Worksheet sheet, Icon icon, string title) {
            string name;
            return obdelixExcelUtils.BackupWorksheet(sheet, title, icon, out name);
        }
    }
}
