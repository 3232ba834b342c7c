/*
 * Option bags and the range-box item. An item turns its editor's text into a Range through
 * GetDataRange and writes Excel ranges back as text in ShowRange. Start, called by the controller
 * on form load, records the starting selection and hooks the editor's TextChanged, which reports
 * to the controller. SelectedRange is built once per item and works on whatever the text names.
 * Each COM object fetched along the way is released in a finally block, except the range handed
 * back to the caller.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.XL;

namespace ObroVik.AddIns.Controllers {
    /// <summary>
    /// ShowRange reads Absolute for both the row and column parts.
    /// </summary>
    public class AddressOptions {
        public bool Absolute { get; set; }
        public bool External { get; set; }
        public bool ShowBookName { get; set; }
    }

    public class SelectOptions {
        public bool AllowMultiareas { get; set; }
        public bool AutoDetectHeader { get; set; }
        public bool AutoExpand { get; set; }
        public bool AutoSelect { get; set; }
        public bool CropAfterSelect { get; set; }
        public bool CropOnlyEntireRowOrColumn { get; set; }
        public bool CropUsedDataRange { get; set; }
        public bool ExpandIntoSheetUsedRange { get; set; }
        public bool NullNotIntersectedUsedRange { get; set; }
        public bool OneCell { get; set; }
        public bool OneColumn { get; set; }
        public bool OnlyCurrentSheet { get; set; }
        public bool OnlyCurrentWorkbook { get; set; }
        public string RangeDialogText { get; set; }
        public string RangeDialogTitle { get; set; }
        public bool SelectionChangeEventEnabled { get; set; }
    }

    public class ValidateOptions {
        public bool AllowDates { get; set; }
        public string[] AllowedFunctions { get; set; }
        public bool AllowFunctions { get; set; }
        public bool AllowIntegers { get; set; }
        public bool Enabled { get; set; }
        public DateTime MaxDate { get; set; }
        public int MaxIntegerValue { get; set; }
        public DateTime MinDate { get; set; }
    }

    // One range box: shows Excel's selection, and its text names the range it works on.
    public class SelectRangeControllerItem {
        readonly AddressOptions addressOptions = new AddressOptions(), externalAddressOptions = new AddressOptions(), externalSheetAddressOptions = new AddressOptions();
        readonly SelectOptions selectOptions = new SelectOptions();
        readonly ValidateOptions validateOptions = new ValidateOptions();
        /// <summary>
        /// Set by Start; before that, text changes raise nothing.
        /// </summary>
        SelectRangeController controller;
        /// <summary>
        /// The selection captured at Start, released and replaced on each later Start.
        /// </summary>
        Range startRange;

        public SelectRangeControllerItem() {
            SelectedRange = new SelectedRange(this);
        }

        public AddressOptions AddressOptions { get { return addressOptions; } }
        public AddressOptions ExternalAddressOptions { get { return externalAddressOptions; } }
        public AddressOptions ExternalSheetAddressOptions { get { return externalSheetAddressOptions; } }
        public SelectOptions SelectOptions { get { return selectOptions; } }
        public ValidateOptions ValidateOptions { get { return validateOptions; } }
        public SelectedRange SelectedRange { get; private set; }
        public Control RangeEditor { get; set; }
        public bool IsInitial { get; set; }
        public bool SelectRangeIfDialogCancelled { get; set; }
        public bool SelectRangeOnFocus { get; set; }
        public bool ShowButtonsOnlyFocused { get; set; }
        public bool ShowExpandRangeButton { get; set; }
        public bool ShowSelectRangeButton { get; set; }
        public bool ValidateOnTextChanged { get; set; }

        static _Application App { get { return obdelixExcelUtils.Application.excelApp; } }

        // The range the editor's text names ("A1:B2,D4", "Sheet2!A1", "'My sheet'!A1"), or null.
        public Range GetDataRange() {
            string text = RangeEditor == null ? string.Empty : RangeEditor.Text.Trim();
            // An optional sheet part, quoted ('It''s'!A1) or bare (Sheet2!A1), is followed by an
            // address without '!'. Empty text fails the match and gives null.
            Match m = Regex.Match(text, @"^(?:(?:'((?:[^']|'')+)'|([^'!]+))!)?([^!]+)$");
            if (!m.Success) {
                return null;
            }
            Workbook book = null;
            Sheets sheets = null;
            object sheet = null;
            try {
                if (!m.Groups[1].Success && !m.Groups[2].Success) {
                    sheet = App.ActiveSheet;
                } else {
                    book = App.ActiveWorkbook;
                    sheets = book.Worksheets;
                    // A quoted name has '' turned back into ', and a bare name is trimmed, so
                    // "Sheet2 !A1" still finds Sheet2. Named sheets are looked up only in the
                    // active workbook.
                    sheet = sheets[m.Groups[1].Success ? m.Groups[1].Value.Replace("''", "'") : m.Groups[2].Value.Trim()];
                }
                Worksheet ws = sheet as Worksheet;
                // A chart sheet is not a Worksheet, so it gives null.
                return ws == null ? null : ws.get_Range(m.Groups[3].Value.Trim());
            } catch (Exception) {
                return null;
            } finally {
                obdelixUtils.ReleaseComObject(sheet);
                obdelixUtils.ReleaseComObject(sheets);
                obdelixUtils.ReleaseComObject(book);
            }
        }

        public bool IsEmptyRange() {
            Range range = GetDataRange();
            // Releasing does not clear the variable, so the null test still sees the lookup
            // result.
            obdelixUtils.ReleaseComObject(range);
            return range == null;
        }

        internal void Start(SelectRangeController owner) {
            controller = owner;
            obdelixUtils.ReleaseComObject(startRange);
            // A selection that is not a range, such as a shape, leaves startRange null, and
            // ShowRange then changes nothing.
            startRange = App.Selection as Range;
            // Removing before adding keeps a single handler when Start runs again, for example
            // after the controller is attached to another form.
            RangeEditor.TextChanged -= onTextChanged;
            RangeEditor.TextChanged += onTextChanged;
            ShowRange(startRange);
        }

        internal void RestoreStartRange() {
            if (startRange != null) {
                startRange.Select();
            }
        }

        // "A1:C3,E5", with the sheet name only when the range is not on the active sheet.
        internal void ShowRange(Range range) {
            if (range == null) {
                return;
            }
            Worksheet ws = range.Worksheet;
            object active = App.ActiveSheet;
            Workbook book = (Workbook)ws.Parent, activeBook = App.ActiveWorkbook;
            try {
                // With Absolute on, A1:C3 comes out as $A$1:$C$3.
                string address = range.get_Address(addressOptions.Absolute, addressOptions.Absolute);
                Worksheet activeWs = active as Worksheet;
                // The sheet prefix is added when the active sheet is not a worksheet, or when its
                // name or its workbook's name differs. Only the sheet name is written, never the
                // workbook name.
                if (activeWs == null || activeWs.Name != ws.Name || activeBook.Name != book.Name) {
                    // Names like Sheet2 or Data.2 stay bare. "My sheet" becomes 'My sheet', "2024"
                    // is quoted for its leading digit, and It's becomes 'It''s', the form
                    // GetDataRange reads back.
                    address = (Regex.IsMatch(ws.Name, @"^[A-Za-z_][\w.]*$") ? ws.Name : "'" + ws.Name.Replace("'", "''") + "'") + "!" + address;
                }
                // Setting Text fires TextChanged, so each shown selection raises
                // ItemAddressChanged.
                RangeEditor.Text = address;
            } finally {
                obdelixUtils.ReleaseComObject(active);
                obdelixUtils.ReleaseComObject(activeBook);
                obdelixUtils.ReleaseComObject(book);
                obdelixUtils.ReleaseComObject(ws);
            }
        }

        void onTextChanged(object sender, EventArgs e) {
            if (controller != null) {
                controller.RaiseAddressChanged(this);
            }
        }
    }
}
