/*
 * Tests whether an object is a worksheet and deletes a worksheet by name from the active workbook.
 * The workbook comes from the shared obdelixExcelUtils.Application, so
 * obdelixExcelUtils.Initialize must have run first.
 */
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;

namespace ObroVik.AddIns.XL {
    public static class obdelixWorksheetUtils {
        public static bool IsWorksheet(object o) {
            return o is Worksheet;
        }

        /// <summary>
        /// Deletes the worksheet of that name in the active workbook.
        /// </summary>
        public static void Delete(string name) {
            Workbook book = obdelixExcelUtils.Application.ActiveWorkbook;
            Sheets sheets = null;
            object sheet = null;
            try {
                sheets = book.Worksheets;
                // An unknown name makes the indexer throw, and the finally block still releases
                // whatever was fetched before that.
                sheet = sheets[name];
                ((Worksheet)sheet).Delete();
            } finally {
                obdelixUtils.ReleaseComObject(sheet);
                obdelixUtils.ReleaseComObject(sheets);
                obdelixUtils.ReleaseComObject(book);
            }
        }
    }
}
