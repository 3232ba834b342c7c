/*
 * Counts and inspects Excel ranges, releasing each intermediate COM object it fetches (Areas,
 * single areas, Rows or Columns views, EntireColumn, worksheet, workbook) in finally blocks, so
 * none is held even when a call throws. CellsCount builds on RowsCount and ColumnsCount per area.
 * IsFinal reads a workbook flag through WithWorkbook, which walks from the range to its worksheet
 * and then to the worksheet's parent workbook.
 */
using System;
using System.Drawing;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.Templates.Localization;

namespace ObroVik.AddIns.XL {
    public static class obdelixRangeUtils {
        /// <summary>
        /// Cells of all areas as rows times columns, in long: a whole sheet exceeds Int32 in newer Excel.
        /// </summary>
        public static long CellsCount(Range range) {
            long count = 0;
            Areas areas = range.Areas;
            try {
                // Areas is 1-based. Overlapping areas are each counted in full, so shared cells
                // count more than once.
                for (int i = 1; i <= areas.Count; i++) {
                    Range area = areas[i];
                    try {
                        // The cast to long comes before the multiplication, so 1048576 rows ×
                        // 16384 columns gives 17179869184 instead of overflowing int.
                        count += (long)RowsCount(area) * ColumnsCount(area);
                    } finally {
                        obdelixUtils.ReleaseComObject(area);
                    }
                }
            } finally {
                obdelixUtils.ReleaseComObject(areas);
            }
            return count;
        }

        /// <summary>
        /// For a range with several areas this is the first area's row count, which is why
        /// CellsCount calls it once per area.
        /// </summary>
        public static int RowsCount(Range range) {
            return Count(range.Rows);
        }

        public static int ColumnsCount(Range range) {
            return Count(range.Columns);
        }

        public static int RangeAreasCount(Range range) {
            Areas areas = range.Areas;
            try {
                return areas.Count;
            } finally {
                obdelixUtils.ReleaseComObject(areas);
            }
        }

        /// <summary>
        /// Count takes ownership of the view it is given and releases it after reading, so callers
        /// must pass a freshly fetched Rows or Columns object that they do not use again.
        /// </summary>
        static int Count(Range view) {
            try {
                return view.Count;
            } finally {
                obdelixUtils.ReleaseComObject(view);
            }
        }

        public static bool IsMergedCell(Range range) {
            // MergeCells is mixed for a partly merged range; only a boxed true matches, so a mixed
            // or false value gives false.
            return true.Equals(range.MergeCells);
        }

        public static bool IsHiddenCellColumn(Range cell) {
            Range column = cell.EntireColumn;
            try {
                // Any value other than a boxed true, including a mixed answer when the range spans
                // several columns, gives false.
                return true.Equals(column.Hidden);
            } finally {
                obdelixUtils.ReleaseComObject(column);
            }
        }

        public static void RangeSelect(Range range) {
            range.Select();
        }

        /// <summary>
        /// True when the range's workbook is marked as final; then warns when show is set.
        /// </summary>
        public static bool IsFinal(Range range, bool show, string title, Icon icon) {
            // An exception while reading the workbook propagates, and then no warning is shown.
            bool final = WithWorkbook(range, book => book.Final);
            if (final && show) {
                Messages.ShowWarning(icon, messages.WorkbookFinal, title);
            }
            return final;
        }

        public static string GetLocalAddress(Range range) {
            // Both flags are false, so the address has no dollar signs, such as B3 or A1:C4.
            return range.get_Address(false, false);
        }

        /// <summary>
        /// The test runs while the worksheet and workbook are still held, and both are released
        /// afterwards even if it throws, so the test must not keep the workbook it is given.
        /// </summary>
        internal static bool WithWorkbook(Range range, Func<Workbook, bool> test) {
            Worksheet sheet = range.Worksheet;
            object book = null;
            try {
                book = sheet.Parent;
                return test((Workbook)book);
            } finally {
                // book is still null here if reading Parent threw.
                obdelixUtils.ReleaseComObject(book);
                obdelixUtils.ReleaseComObject(sheet);
            }
        }
    }
}
