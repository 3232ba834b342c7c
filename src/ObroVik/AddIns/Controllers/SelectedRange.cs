/*
 * Resolves its item's editor text on every call, so results follow the current text. GetWorkbook
 * builds on GetWorksheet, which builds on the item's GetDataRange. Intermediate COM objects are
 * released, while the workbook or worksheet returned belongs to the caller.
 */
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.XL;

namespace ObroVik.AddIns.Controllers {
    // Works on the range that its item's editor names.
    public class SelectedRange {
        readonly SelectRangeControllerItem item;

        internal SelectedRange(SelectRangeControllerItem item) {
            this.item = item;
        }

        public Workbook GetWorkbook() {
            // Empty or unresolvable text gives null at every level.
            Worksheet sheet = GetWorksheet();
            try {
                return sheet == null ? null : (Workbook)sheet.Parent;
            } finally {
                obdelixUtils.ReleaseComObject(sheet);
            }
        }

        public Worksheet GetWorksheet() {
            Range range = item.GetDataRange();
            try {
                // The range is released in finally, but its Worksheet, fetched first, is what gets
                // returned.
                return range == null ? null : range.Worksheet;
            } finally {
                obdelixUtils.ReleaseComObject(range);
            }
        }

        // Selecting activates the range's sheet anyway.
        public void Select(bool activate) {
            // When the text names nothing, nothing is selected.
            Range range = item.GetDataRange();
            if (range != null) {
                range.Select();
                obdelixUtils.ReleaseComObject(range);
            }
        }

        // True when a table (ListObject) of the range's sheet intersects the range.
        public bool HasTable() {
            Range range = item.GetDataRange();
            if (range == null) {
                return false;
            }
            Worksheet sheet = range.Worksheet;
            ListObjects tables = sheet.ListObjects;
            try {
                // ListObjects is 1-based, and Intersect returns null for disjoint ranges;
                // releasing common leaves the reference intact for the test. The loop stops at the
                // first overlapping table, and finally still releases the sheet objects.
                for (int i = 1; i <= tables.Count; i++) {
                    ListObject table = tables[i];
                    Range tableRange = table.Range;
                    Range common = obdelixExcelUtils.Application.excelApp.Intersect(tableRange, range);
                    obdelixUtils.ReleaseComObject(tableRange);
                    obdelixUtils.ReleaseComObject(table);
                    obdelixUtils.ReleaseComObject(common);
                    if (common != null) {
                        return true;
                    }
                }
                return false;
            } finally {
                obdelixUtils.ReleaseComObject(tables);
                obdelixUtils.ReleaseComObject(sheet);
                obdelixUtils.ReleaseComObject(range);
            }
        }
    }
}
