// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): enums, event delegates and the COM base.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Excel {
    public enum XlWindowState { xlMaximized = -4137, xlMinimized = -4140, xlNormal = -4143 }
    public enum XlPasteType { xlPasteValues = -4163 }
    public enum XlPasteSpecialOperation { xlPasteSpecialOperationNone = -4142 }
    public enum XlListObjectSourceType { xlSrcRange = 1 }

    public delegate void AppEvents_WorkbookActivateEventHandler(Workbook Wb);
    public delegate void AppEvents_SheetActivateEventHandler(object Sh);
    public delegate void AppEvents_SheetDeactivateEventHandler(object Sh);
    public delegate void AppEvents_WindowActivateEventHandler(Workbook Wb, Window Wn);
    public delegate void AppEvents_WindowDeactivateEventHandler(Workbook Wb, Window Wn);
    public delegate void AppEvents_WindowResizeEventHandler(Workbook Wb, Window Wn);
    public delegate void AppEvents_SheetSelectionChangeEventHandler(object Sh, Range Target);

    // Makes its subclasses COM objects for the runtime, so Marshal.ReleaseComObject accepts them.
    [ComImport, Guid("93c2f043-827b-4398-aa16-1e0d52d39847")]
    public class StandInComBase { }

    // The one constructor that calls StandInComBase's, so Mono's "cant resolve internal call" notice shows once, not per class.
    public abstract class StandInComObject : StandInComBase {
        internal StandInComObject() { }
    }

    internal static class Com {
        // Called from the static constructor of each COM class.
        internal static void Init() {
            ExtensibleClassFactory.RegisterObjectCreationCallback(p => Marshal.GetIUnknownForObject(new object()));
        }

        internal static COMException Err() {
            return new COMException("Exception from HRESULT: 0x800A03EC", unchecked((int)0x800A03EC));
        }

        // The item at a 1-based index or with that name (any case), as Excel's collections pick them.
        internal static T Pick<T>(List<T> list, object index, Func<T, string> name) {
            int i = index is string ? list.FindIndex(x => string.Equals(name(x), (string)index, StringComparison.OrdinalIgnoreCase)) : Convert.ToInt32(index) - 1;
            if (i < 0 || i >= list.Count) {
                throw Err();
            }
            return list[i];
        }

        internal static bool Flag(object o, bool missing) {
            return o is bool ? (bool)o : missing;
        }

        internal static int Num(object o) {
            return o == null || o is System.Reflection.Missing ? 0 : Convert.ToInt32(o);
        }
    }

    // A rectangle of cells, 1-based and inclusive.
    internal struct Rect {
        public readonly int R1, C1, R2, C2;
        public Rect(int r1, int c1, int r2, int c2) { R1 = r1; C1 = c1; R2 = r2; C2 = c2; }
        public int Rows => R2 - R1 + 1;
        public int Cols => C2 - C1 + 1;
        public long Count => R2 < R1 || C2 < C1 ? 0 : (long)Rows * Cols;
        public bool Has(int r, int c) => r >= R1 && r <= R2 && c >= C1 && c <= C2;
        public Rect Cut(Rect o) => new Rect(Math.Max(R1, o.R1), Math.Max(C1, o.C1), Math.Min(R2, o.R2), Math.Min(C2, o.C2));
        public Rect Span(Rect o) => new Rect(Math.Min(R1, o.R1), Math.Min(C1, o.C1), Math.Max(R2, o.R2), Math.Max(C2, o.C2));
        public bool Overlaps(Rect o) => Cut(o).Count > 0;
        public Rect Move(int dr, int dc) => new Rect(R1 + dr, C1 + dc, R2 + dr, C2 + dc);

        public IEnumerable<int> Keys() {
            for (int r = R1; r <= R2; r++) {
                for (int c = C1; c <= C2; c++) {
                    yield return SheetData.Key(r, c);
                }
            }
        }
    }
}
