/*
 * Wraps the host Excel once at startup and offers helpers for backing up a worksheet and forcing
 * garbage collection. Initialize must run before BackupWorksheet, because BackupWorksheet reads
 * the active sheet through the shared static Application to find the copy Excel just made.
 * ExcelApplication passes ActiveSheet, ActiveWorkbook and Workbooks straight through to the
 * interop object.
 */
using System;
using System.Drawing;
using System.Globalization;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.Templates.Localization;
using ObroVik.MSO;

namespace ObroVik.AddIns.XL {
    /// <summary>
    /// The host Excel as the add-in sees it: its version and culture.
    /// </summary>
    public class ExcelApplication {
        public readonly _Application excelApp;
        public readonly ExcelVersion appVersion;
        public readonly CultureInfo excelCulture;

        internal ExcelApplication(_Application app) {
            excelApp = app;
            // Only the text before the first dot is parsed and cast to ExcelVersion, so "16.0"
            // gives 16; int.Parse throws if that part is not a whole number.
            appVersion = (ExcelVersion)int.Parse(app.Version.Split('.')[0], CultureInfo.InvariantCulture);
            // This is the current thread's culture, read once here, not a value asked of Excel.
            excelCulture = CultureInfo.CurrentCulture;
        }

        public object ActiveSheet {
            get { return excelApp.ActiveSheet; }
        }

        public Workbook ActiveWorkbook {
            get { return excelApp.ActiveWorkbook; }
        }

        public Workbooks Workbooks {
            get { return excelApp.Workbooks; }
        }
    }

    public static class obdelixExcelUtils {
        public static ExcelApplication Application { get; private set; }

        public static void Initialize(_Application app, OBDELIXAddinModule module) {
            Application = new ExcelApplication(app);
        }

        /// <summary>
        /// Copies the sheet after itself and activates the original again; name is the copy's name.
        /// </summary>
        public static bool BackupWorksheet(_Worksheet sheet, string title, Icon icon, out string name) {
            name = string.Empty;
            object copy = null;
            try {
                // Passing the sheet as the After argument places the copy right behind it, and
                // Excel makes the copy the active sheet, which is why ActiveSheet is read next.
                sheet.Copy(Type.Missing, sheet);
                copy = Application.ActiveSheet;
                name = ((_Worksheet)copy).Name;
                // Re-activating the original returns the user to the sheet they were on.
                sheet.Activate();
                return true;
            } catch (Exception) {
                // A failure after the copy was made also lands here, so name may already hold the
                // copy's name while false is returned.
                Messages.ShowWarning(icon, messages.BackupFailed, title);
                return false;
            } finally {
                // copy is still null here when sheet.Copy itself threw.
                obdelixUtils.ReleaseComObject(copy);
            }
        }

        public static void ReleaseMemory() {
            // Waiting for finalizers after the collection lets runtime wrappers of COM objects
            // that are no longer referenced be finalized before this returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }
    }
}
