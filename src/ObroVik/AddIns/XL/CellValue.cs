/*
 * Reads a cell's Value2, the raw value without Currency or Date conversion.
 */
using Microsoft.Office.Interop.Excel;

namespace ObroVik.AddIns.XL {
    public static class CellValue {
        public static object GetValue(Range cell) {
            return cell.Value2;
        }
    }
}
