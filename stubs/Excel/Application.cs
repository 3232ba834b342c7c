// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): a plain in-memory Excel application.
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.Office.Interop.Excel {
    public interface _Application {
        Workbooks Workbooks { get; }
        Workbook ActiveWorkbook { get; }
        object ActiveSheet { get; }
        object Selection { get; }
        bool ScreenUpdating { get; set; }
        bool UserControl { get; set; }
        bool Ready { get; }
        string Version { get; }
        Range Intersect(Range Arg1, Range Arg2, object Arg3 = null, object Arg4 = null, object Arg5 = null, object Arg6 = null,
            object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null, object Arg12 = null,
            object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null, object Arg18 = null,
            object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null, object Arg24 = null,
            object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null, object Arg30 = null);
    }

    public class Application : _Application {
        internal readonly List<BookData> Books = new List<BookData>();
        internal BookData Active;
        internal object[,] Clip;   // the clipboard: a snapshot of copied values
        internal int BookNo;

        public event AppEvents_WorkbookActivateEventHandler WorkbookActivate;
        public event AppEvents_SheetActivateEventHandler SheetActivate;
        public event AppEvents_SheetDeactivateEventHandler SheetDeactivate;
        public event AppEvents_WindowActivateEventHandler WindowActivate;
        public event AppEvents_WindowDeactivateEventHandler WindowDeactivate;
        public event AppEvents_WindowResizeEventHandler WindowResize;
        public event AppEvents_SheetSelectionChangeEventHandler SheetSelectionChange;

        public Workbooks Workbooks => new Workbooks(this);
        public Workbook ActiveWorkbook => Active == null ? null : new Workbook(Active);
        public object ActiveSheet => Active?.Active?.Obj();
        public bool ScreenUpdating { get; set; } = true;
        public bool UserControl { get; set; } = true;
        public bool Ready { get; set; } = true;
        /// <summary>
        /// In this stub, Version is settable and defaults to 11.0, whereas Excel's Version is
        /// read-only and reports the running Excel.
        /// </summary>
        public string Version { get; set; } = "11.0";

        public object Selection {
            get {
                var s = Active?.Active;
                return s == null ? null : s.Chart ?? (object)new Range(s, s.Sel);
            }
        }

        public Range Intersect(Range Arg1, Range Arg2, object Arg3 = null, object Arg4 = null, object Arg5 = null, object Arg6 = null,
            object Arg7 = null, object Arg8 = null, object Arg9 = null, object Arg10 = null, object Arg11 = null, object Arg12 = null,
            object Arg13 = null, object Arg14 = null, object Arg15 = null, object Arg16 = null, object Arg17 = null, object Arg18 = null,
            object Arg19 = null, object Arg20 = null, object Arg21 = null, object Arg22 = null, object Arg23 = null, object Arg24 = null,
            object Arg25 = null, object Arg26 = null, object Arg27 = null, object Arg28 = null, object Arg29 = null, object Arg30 = null) {
            var all = new object[] { Arg2, Arg3, Arg4, Arg5, Arg6, Arg7, Arg8, Arg9, Arg10, Arg11, Arg12, Arg13, Arg14, Arg15, Arg16,
                Arg17, Arg18, Arg19, Arg20, Arg21, Arg22, Arg23, Arg24, Arg25, Arg26, Arg27, Arg28, Arg29, Arg30 };
            var s = Arg1.Sheet;
            var cur = Arg1.Rects;
            foreach (var r in all.OfType<Range>()) {
                // In this stub, ranges on different sheets give null, whereas Excel's Intersect
                // raises an error for them.
                if (r.Sheet != s) {
                    return null;
                }
                var other = r.Rects;
                cur = cur.SelectMany(x => other.Select(y => x.Cut(y))).Where(x => x.Count > 0).ToList();
            }
            return cur.Count == 0 ? null : new Range(s, cur);
        }

        internal void FireBook(BookData b) => WorkbookActivate?.Invoke(new Workbook(b));

        internal void FireSheet(bool activate, object sh) {
            if (activate) {
                SheetActivate?.Invoke(sh);
            } else {
                SheetDeactivate?.Invoke(sh);
            }
        }

        // kind 0: activate, 1: deactivate, 2: resize
        internal void FireWindow(int kind, BookData b, Window w) {
            var wb = new Workbook(b);
            if (kind == 0) {
                WindowActivate?.Invoke(wb, w);
            } else if (kind == 1) {
                WindowDeactivate?.Invoke(wb, w);
            } else {
                WindowResize?.Invoke(wb, w);
            }
        }

        internal void FireSelection(SheetData s) => SheetSelectionChange?.Invoke(s.Obj(), new Range(s, s.Sel));
    }
}
