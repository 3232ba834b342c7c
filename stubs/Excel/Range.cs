// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): ranges of one or more rectangular areas of one sheet.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.Office.Interop.Excel {
    public class Range : StandInComObject {
        static Range() { Com.Init(); }

        readonly SheetData s;
        readonly List<Rect> a;
        readonly int view;   // 0: cells, 1: rows, 2: columns

        internal Range(SheetData s, List<Rect> a, int view = 0) {
            this.s = s;
            this.a = a;
            this.view = view;
        }

        internal SheetData Sheet => s;
        internal List<Rect> Rects => a;
        Rect First => a[0];
        Range One(Rect r) => new Range(s, new List<Rect> { r });

        public Areas Areas => new Areas(s, a);
        public Range Cells => new Range(s, a);
        public Range Rows => new Range(s, a, 1);
        public Range Columns => new Range(s, a, 2);
        public Range EntireColumn => new Range(s, a.Select(r => new Rect(1, r.C1, SheetData.MaxRow, r.C2)).ToList(), 2);
        // Rows and columns are counted in the first area only, cells in all of them, as Excel does.
        public int Count => view == 1 ? a[0].Rows : view == 2 ? a[0].Cols : (int)a.Sum(r => r.Count);
        public Worksheet Worksheet => new Worksheet(s);
        public object Parent => new Worksheet(s);
        /// <summary>
        /// In this stub, AutoFit changes nothing and only returns true, whereas Excel resizes the
        /// columns or rows.
        /// </summary>
        public object AutoFit() => true;

        // Cells view: the cell relative to the first area's top-left; Rows/Columns view: a row/column of the first area.
        public object this[object RowIndex, object ColumnIndex] {
            get {
                int i = Com.Num(RowIndex) - 1;
                if (view == 1) {
                    return One(new Rect(First.R1 + i, First.C1, First.R1 + i, First.C2));
                }
                if (view == 2) {
                    return One(new Rect(First.R1, First.C1 + i, First.R2, First.C1 + i));
                }
                return One(new Rect(First.R1 + i, First.C1 + Com.Num(ColumnIndex) - 1, First.R1 + i, First.C1 + Com.Num(ColumnIndex) - 1));
            }
        }

        public object Value2 {
            get {
                var f = First;
                if (f.Count == 1) {
                    return s.Get(f.R1, f.C1);
                }
                var v = Array.CreateInstance(typeof(object), new[] { f.Rows, f.Cols }, new[] { 1, 1 });
                for (int r = f.R1; r <= f.R2; r++) {
                    for (int c = f.C1; c <= f.C2; c++) {
                        v.SetValue(s.Get(r, c), r - f.R1 + 1, c - f.C1 + 1);
                    }
                }
                return v;
            }
            // In this stub, an array value is stored whole in every cell, whereas Excel spreads
            // its elements over the cells.
            set {
                s.Check();
                foreach (var r in a) {
                    s.Clear(r);
                    if (value != null && value as string != "") {
                        foreach (var k in r.Keys()) {
                            s.Vals[k] = value;
                        }
                    }
                }
            }
        }

        // The formula text beside the shown value; nothing is computed.
        public string Formula {
            get { return s.Formula(First.R1, First.C1); }
            set {
                s.Check();
                foreach (var k in a.SelectMany(r => r.Keys())) {
                    if (string.IsNullOrEmpty(value)) {
                        s.Forms.Remove(k);
                    } else {
                        s.Forms[k] = value;
                    }
                }
            }
        }

        public object Text => s.Hidden.Contains(First.C1) ? "" : Convert.ToString(s.Get(First.R1, First.C1), CultureInfo.CurrentCulture);

        public object WrapText {
            get { return s.Wrap.Contains(SheetData.Key(First.R1, First.C1)); }
            set {
                foreach (var k in a.SelectMany(r => r.Keys())) {
                    if (Convert.ToBoolean(value)) {
                        s.Wrap.Add(k);
                    } else {
                        s.Wrap.Remove(k);
                    }
                }
            }
        }

        public object Hidden {
            get { return s.Hidden.Contains(First.C1); }
            set {
                foreach (var r in a) {
                    for (int c = r.C1; c <= r.C2; c++) {
                        if (Convert.ToBoolean(value)) {
                            s.Hidden.Add(c);
                        } else {
                            s.Hidden.Remove(c);
                        }
                    }
                }
            }
        }

        // Cells of this range that lie in merged area m.
        long Covered(Rect m) => a.Sum(r => r.Cut(m).Count);

        public object MergeCells {
            get {
                long covered = s.Merges.Sum(m => Covered(m));
                return covered == 0 ? false : covered == a.Sum(r => r.Count) ? true : (object)DBNull.Value;
            }
        }

        public Range MergeArea => One(s.MergeAt(First.R1, First.C1) ?? new Rect(First.R1, First.C1, First.R1, First.C1));

        public void Merge(object Across = null) {
            s.Check();
            foreach (var r in a) {
                if (Com.Flag(Across, false)) {
                    for (int row = r.R1; row <= r.R2; row++) {
                        s.Merge(new Rect(row, r.C1, row, r.C2));
                    }
                } else {
                    s.Merge(r);
                }
            }
        }

        public void UnMerge() {
            s.Check();
            s.Merges.RemoveAll(m => Covered(m) > 0);
        }

        public object ClearContents() {
            s.Check();
            if (s.Merges.Any(m => Covered(m) > 0 && Covered(m) < m.Count)) {
                throw Com.Err();
            }
            foreach (var r in a) {
                s.Clear(r);
            }
            return true;
        }

        // A snapshot of the first area's values on the application's clipboard.
        public object Copy() {
            var f = First;
            var clip = new object[f.Rows, f.Cols];
            for (int r = 0; r < f.Rows; r++) {
                for (int c = 0; c < f.Cols; c++) {
                    clip[r, c] = s.Get(f.R1 + r, f.C1 + c);
                }
            }
            s.App.Clip = clip;
            return true;
        }

        // Values only: the clipboard's values from this range's top-left, the formulas dropped.
        public object PasteSpecial(XlPasteType Paste, XlPasteSpecialOperation Operation, object SkipBlanks, object Transpose) {
            s.Check();
            var clip = s.App.Clip;
            if (clip == null) {
                throw Com.Err();
            }
            for (int r = 0; r < clip.GetLength(0); r++) {
                for (int c = 0; c < clip.GetLength(1); c++) {
                    s.Set(First.R1 + r, First.C1 + c, clip[r, c]);
                }
            }
            return true;
        }

        public Range get_Offset(object RowOffset = null, object ColumnOffset = null) {
            return new Range(s, a.Select(r => r.Move(Com.Num(RowOffset), Com.Num(ColumnOffset))).ToList(), view);
        }

        /// <summary>
        /// Here the range's sheet is activated first, whereas Excel's Select fails with an error
        /// when that sheet is not the active one.
        /// </summary>
        public object Select() {
            s.Book.ActivateSheet(s);
            s.Sel = a;
            s.App.FireSelection(s);
            return true;
        }

        public string get_Address(object RowAbsolute = null, object ColumnAbsolute = null) {
            string rp = Com.Flag(RowAbsolute, true) ? "$" : "", cp = Com.Flag(ColumnAbsolute, true) ? "$" : "";
            return string.Join(",", a.Select(r => r.C1 == 1 && r.C2 == SheetData.MaxCol ? rp + r.R1 + ":" + rp + r.R2
                : r.R1 == 1 && r.R2 == SheetData.MaxRow ? cp + Letters(r.C1) + ":" + cp + Letters(r.C2)
                : cp + Letters(r.C1) + rp + r.R1 + (r.Count == 1 ? "" : ":" + cp + Letters(r.C2) + rp + r.R2)));
        }

        static string Letters(int c) => (c > 26 ? Letters((c - 1) / 26) : "") + (char)('A' + (c - 1) % 26);
    }

    public class Areas {
        readonly SheetData s;
        readonly List<Rect> a;
        internal Areas(SheetData s, List<Rect> a) { this.s = s; this.a = a; }
        public int Count => a.Count;
        public Range this[int Index] => new Range(s, new List<Rect> { a[Index - 1] });
    }
}
