// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): worksheets and their tables, cells stored sparsely.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Microsoft.Office.Interop.Excel {
    internal class SheetData {
        /// <summary>
        /// Fixed at 65536 rows and 256 columns, the grid of Excel 2003 and earlier; Excel 2007 and
        /// later have 1048576 rows and 16384 columns.
        /// </summary>
        public const int MaxRow = 65536, MaxCol = 256;
        public readonly BookData Book;
        public string Name;
        public readonly Chart Chart;   // null for a worksheet
        public Dictionary<int, object> Vals = new Dictionary<int, object>();
        public Dictionary<int, string> Forms = new Dictionary<int, string>();
        public HashSet<int> Wrap = new HashSet<int>(), Hidden = new HashSet<int>();
        public List<Rect> Merges = new List<Rect>(), Tables = new List<Rect>();
        public List<Rect> Sel = new List<Rect> { new Rect(1, 1, 1, 1) };
        public bool Protect;

        public SheetData(BookData book, string name, bool chart) {
            Book = book;
            Name = name;
            Chart = chart ? new Chart(this) : null;
        }

        public Application App => Book.App;
        public static int Key(int r, int c) => (r - 1) * MaxCol + c - 1;
        public object Obj() => Chart ?? (object)new Worksheet(this);

        public object Get(int r, int c) {
            object v;
            return Vals.TryGetValue(Key(r, c), out v) ? v : null;
        }

        public string Formula(int r, int c) {
            string f;
            return Forms.TryGetValue(Key(r, c), out f) ? f : "";
        }

        // A value drops the formula; null or "" empties the cell.
        public void Set(int r, int c, object v) {
            int k = Key(r, c);
            Forms.Remove(k);
            if (v == null || v as string == "") {
                Vals.Remove(k);
            } else {
                Vals[k] = v;
            }
        }

        public void Check() {
            if (Protect) {
                throw Com.Err();
            }
        }

        // Empties the cells of r (but its top-left when keepFirst), walking whichever is smaller: r or the stored cells.
        public void Clear(Rect r, bool keepFirst = false) {
            var keys = r.Count <= Vals.Count + Forms.Count ? r.Keys().ToList()
                : Vals.Keys.Concat(Forms.Keys).Where(k => r.Has(k / MaxCol + 1, k % MaxCol + 1)).ToList();
            foreach (var k in keys) {
                if (!keepFirst || k != Key(r.R1, r.C1)) {
                    Vals.Remove(k);
                    Forms.Remove(k);
                }
            }
        }

        public Rect? MergeAt(int r, int c) {
            foreach (var m in Merges) {
                if (m.Has(r, c)) {
                    return m;
                }
            }
            return null;
        }

        public void Merge(Rect r) {
            Merges.RemoveAll(m => m.Overlaps(r));
            if (r.Count > 1) {
                Clear(r, true);
                Merges.Add(r);
            }
        }

        // "A1", "$A$1:B2", "A:B", "1:3", several areas separated by commas.
        public static List<Rect> Parse(string address) {
            var list = new List<Rect>();
            foreach (var part in address.Split(',')) {
                var refs = part.Trim().Replace("$", "").ToUpperInvariant().Split(':');
                int k1, k2;
                Rect a = Ref(refs[0], out k1), b = Ref(refs[refs.Length - 1], out k2);
                if (refs.Length > 2 || (refs.Length == 1 ? k1 != 0 : k1 != k2)) {
                    throw Com.Err();
                }
                list.Add(a.Span(b));
            }
            return list;
        }

        // kind 0: a cell, 1: a whole column, 2: a whole row
        static Rect Ref(string text, out int kind) {
            var m = Regex.Match(text, "^([A-Z]{0,3})([0-9]{0,5})$");
            string letters = m.Groups[1].Value, digits = m.Groups[2].Value;
            int c = letters.Aggregate(0, (n, ch) => n * 26 + ch - 'A' + 1), r = digits == "" ? 0 : int.Parse(digits);
            kind = letters == "" ? 2 : digits == "" ? 1 : 0;
            if (!m.Success || text == "" || (kind != 2 && (c < 1 || c > MaxCol)) || (kind != 1 && (r < 1 || r > MaxRow))) {
                throw Com.Err();
            }
            return kind == 2 ? new Rect(r, 1, r, MaxCol) : kind == 1 ? new Rect(1, c, MaxRow, c) : new Rect(r, c, r, c);
        }
    }

    public interface _Worksheet {
        string Name { get; set; }
        object Parent { get; }
        Range Cells { get; }
        Range UsedRange { get; }
        bool ProtectContents { get; }
        void Protect(object Password = null);
        Range get_Range(object Cell1, object Cell2 = null);
        void Activate();
        void Copy(object Before = null, object After = null);
        void Delete();
        ListObjects ListObjects { get; }
    }

    public class Worksheet : StandInComObject, _Worksheet {
        static Worksheet() { Com.Init(); }

        readonly SheetData s;
        internal Worksheet(SheetData s) { this.s = s; }
        internal SheetData Sheet => s;

        /// <summary>
        /// Any name is stored as given; Excel throws for a duplicate, an empty or an over-long
        /// name, or one with characters it does not allow.
        /// </summary>
        public string Name { get { return s.Name; } set { s.Name = value; } }
        public object Parent => new Workbook(s.Book);
        public Range Cells => new Range(s, new List<Rect> { new Rect(1, 1, SheetData.MaxRow, SheetData.MaxCol) });
        public bool ProtectContents => s.Protect;
        /// <summary>
        /// The password is ignored and only the contents are marked protected; Excel keeps the
        /// password and requires it to unprotect the sheet.
        /// </summary>
        public void Protect(object Password = null) { s.Protect = true; }
        public ListObjects ListObjects => new ListObjects(s);
        public void Activate() { s.Book.ActivateSheet(s); }

        // The bounding box of the non-empty cells and the merged areas; A1 when there are none.
        public Range UsedRange {
            get {
                var all = s.Vals.Keys.Concat(s.Forms.Keys).Select(k => new Rect(k / SheetData.MaxCol + 1, k % SheetData.MaxCol + 1,
                    k / SheetData.MaxCol + 1, k % SheetData.MaxCol + 1)).Concat(s.Merges).ToList();
                var box = all.Count == 0 ? new Rect(1, 1, 1, 1) : all.Aggregate((x, y) => x.Span(y));
                return new Range(s, new List<Rect> { box });
            }
        }

        public Range get_Range(object Cell1, object Cell2 = null) {
            var a = Cell1 is Range ? ((Range)Cell1).Rects : SheetData.Parse((string)Cell1);
            if (Cell2 is Range || Cell2 is string) {
                var b = Cell2 is Range ? ((Range)Cell2).Rects : SheetData.Parse((string)Cell2);
                a = new List<Rect> { a[0].Span(b[0]) };
            }
            return new Range(s, a);
        }

        // A copy of the cells, merges and hidden columns, named "Name (2)" etc., placed before/after the given sheet.
        public void Copy(object Before = null, object After = null) {
            // With neither Before nor After the copy goes right after this sheet in the same book,
            // whereas Excel puts it in a new workbook; tables and protection are not copied,
            // unlike Excel.
            var b = s.Book;
            var at = Before is Worksheet || Before is Chart ? Before : After;
            var target = at is Worksheet ? ((Worksheet)at).Sheet : at is Chart ? ((Chart)at).Sheet : s;
            int index = b.Sheets.IndexOf(target) + (at == Before && at != null ? 0 : 1);
            var c = b.Insert(new SheetData(b, b.Unique(s.Name + " (", 2, ")"), false), index);
            c.Vals = new Dictionary<int, object>(s.Vals);
            c.Forms = new Dictionary<int, string>(s.Forms);
            c.Wrap = new HashSet<int>(s.Wrap);
            c.Hidden = new HashSet<int>(s.Hidden);
            c.Merges = s.Merges.ToList();
            b.ActivateSheet(c);
        }

        // Removes the sheet; when it was active its neighbour becomes active.
        public void Delete() {
            var b = s.Book;
            if (b.Sheets.Count == 1) {
                throw Com.Err();
            }
            int i = b.Sheets.IndexOf(s);
            b.Sheets.RemoveAt(i);
            if (b.Active == s) {
                var next = b.Sheets[System.Math.Min(i, b.Sheets.Count - 1)];
                if (b.App.Active == b) {
                    b.ActivateSheet(next);
                } else {
                    b.Active = next;
                }
            }
        }
    }

    public class ListObjects {
        readonly SheetData s;
        internal ListObjects(SheetData s) { this.s = s; }
        public int Count => s.Tables.Count;
        public ListObject this[int Index] => new ListObject(s, s.Tables[Index - 1]);

        public ListObject Add(XlListObjectSourceType SourceType, object Source) {
            // SourceType is ignored and the range is stored as given; Excel throws when a new
            // table would overlap an existing one.
            var r = Source is Range ? ((Range)Source).Rects[0] : SheetData.Parse((string)Source)[0];
            s.Tables.Add(r);
            return new ListObject(s, r);
        }
    }

    public class ListObject {
        readonly SheetData s;
        readonly Rect r;
        internal ListObject(SheetData s, Rect r) { this.s = s; this.r = r; }
        public Range Range => new Range(s, new List<Rect> { r });
    }
}
