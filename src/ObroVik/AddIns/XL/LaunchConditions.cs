/*
 * Runs pre-start checks against the Excel application, the active workbook and the selection,
 * showing a warning or a question through Messages for each check that fails.
 * CheckBeforeStartAnyAddin covers the basics. Check takes the checks a given add-in asks for and
 * stops at the first one that isn't OK. COM objects fetched here are released in finally blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.Templates.Localization;

namespace ObroVik.AddIns.XL {
    /// <summary>
    /// Checks before an add-in starts. A declined question gives cancel, a shown refusal gives Stop.
    /// </summary>
    public static class LaunchConditions {
        public enum lcKind { SingleWindow, WorkbookType, MergedCells, WorkbookNotProtected, NotSingleCell }
        public enum CheckResult { OK, cancel, Stop }

        public static bool CheckBeforeStartAnyAddin(Icon icon, string title) {
            // Ready, which is false for example in cell edit mode, is tested first; after that an
            // active workbook must exist. The method returns true only when no warning was shown.
            string text = !obdelixExcelUtils.Application.excelApp.Ready ? messages.CellEditMode
                : !WithActiveWorkbook(book => true) ? messages.NoWorkbook : null;
            if (text != null) {
                Messages.ShowWarning(icon, text, title);
            }
            return text == null;
        }

        /// <summary>
        /// A ribbon click means a user is at Excel, so Excel is handed to the user.
        /// </summary>
        public static bool IsUserControlWhenRibbonClick(string title) {
            // UserControl is written only when it is off.
            if (!obdelixExcelUtils.Application.excelApp.UserControl) {
                obdelixExcelUtils.Application.excelApp.UserControl = true;
            }
            return true;
        }

        public static CheckResult Check(Icon icon, string title, params lcKind[] kinds) {
            // A selection that isn't a Range, such as a shape, gives a null range, and the
            // range-based checks then pass.
            object selection = obdelixExcelUtils.Application.excelApp.Selection;
            try {
                return Check(icon, title, kinds, selection as Range);
            } finally {
                obdelixUtils.ReleaseComObject(selection);
            }
        }

        public static CheckResult Check(Icon icon, string title, lcKind[] kinds, Range range) {
            // Checks run in the given order and the first non-OK result returns at once; declining
            // the two-windows question gives cancel before MergedCells is looked at.
            foreach (lcKind kind in kinds) {
                CheckResult result = CheckResult.OK;
                switch (kind) {
                    case lcKind.SingleWindow:
                        result = Ask(WithActiveWorkbook(book => book.Windows.Count > 1), icon, messages.SeveralWindows, title);
                        break;
                    case lcKind.WorkbookType:
                        result = Ask(WithActiveWorkbook(book => book.MultiUserEditing), icon, messages.SharedWorkbook, title);
                        break;
                    case lcKind.MergedCells:
                        // MergeCells is true when all cells are merged and DBNull when only some
                        // are, so both cases ask; false asks nothing.
                        result = Ask(range != null && (range.MergeCells is DBNull || true.Equals(range.MergeCells)), icon, messages.MergedCellsQuestion, title);
                        break;
                    case lcKind.WorkbookNotProtected:
                        result = Refuse(range != null && obdelixRangeUtils.WithWorkbook(range, book => book.ProtectStructure), icon, messages.ProtectedWorkbook, title);
                        break;
                    case lcKind.NotSingleCell:
                        // A selection of exactly one cell is refused with Stop.
                        result = Refuse(range != null && obdelixRangeUtils.CellsCount(range) == 1, icon, messages.WarningSingleCell, title);
                        break;
                }
                if (result != CheckResult.OK) {
                    return result;
                }
            }
            return CheckResult.OK;
        }

        static CheckResult Ask(bool condition, Icon icon, string text, string title) {
            // Asks only when the condition holds; any answer other than OK gives cancel.
            return condition && Messages.ShowQuestion(icon, text, title) != DialogResult.OK ? CheckResult.cancel : CheckResult.OK;
        }

        static CheckResult Refuse(bool condition, Icon icon, string text, string title) {
            if (condition) {
                Messages.ShowWarning(icon, text, title);
            }
            return condition ? CheckResult.Stop : CheckResult.OK;
        }

        static bool WithActiveWorkbook(Func<Workbook, bool> test) {
            Workbook book = obdelixExcelUtils.Application.ActiveWorkbook;
            try {
                // With no active workbook the result is false and test isn't called.
                return book != null && test(book);
            } finally {
                obdelixUtils.ReleaseComObject(book);
            }
        }
    }
}
