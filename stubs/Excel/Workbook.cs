// Stand-in for Excel's object model (Microsoft.Office.Interop.Excel): workbooks, their sheet lists and windows, in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Microsoft.Office.Interop.Excel {
    internal class BookData {
        public readonly Application App;
        public readonly string Name;
        public readonly List<SheetData> Sheets = new List<SheetData>();
        public readonly List<Window> Wins = new List<Window>();
        public SheetData Active;
        public Window Win;
        public bool Protect, Final, Shared;

        public BookData(Application app, string name) {
            App = app;
            Name = name;
            Wins.Add(Win = new Window(this));
        }

        public SheetData Find(string name) => Sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));

        // The first free name pre + n + post, counting n up from n.
        public string Unique(string pre, int n, string post) {
            while (Find(pre + n + post) != null) {
                n++;
            }
            return pre + n + post;
        }

        public SheetData Insert(SheetData s, int index) {
            Sheets.Insert(index, s);
            if (Active == null) {
                Active = s;
            }
            return s;
        }

        // Makes this the active workbook with window w; book: raise WorkbookActivate too.
        public void Activate(Window w, bool book) {
            var pb = App.Active;
            var pw = pb?.Win;
            if (pw == w && !book) {
                return;
            }
            App.Active = this;
            Win = w;
            if (pw != null && pw != w) {
                App.FireWindow(1, pb, pw);
            }
            if (book) {
                App.FireBook(this);
            }
            App.FireWindow(0, this, w);
        }

        public void ActivateSheet(SheetData s) {
            if (App.Active != this) {
                Activate(Win, true);
            }
            var old = Active;
            if (old == s) {
                return;
            }
            Active = s;
            if (old != null) {
                App.FireSheet(false, old.Obj());
            }
            App.FireSheet(true, s.Obj());
        }
    }

    public class Workbooks : StandInComObject {
        static Workbooks() { Com.Init(); }

        readonly Application app;
        internal Workbooks(Application app) { this.app = app; }

        public int Count => app.Books.Count;

        public Workbook this[object Index] => new Workbook(Com.Pick(app.Books, Index, b => b.Name));

        /// <summary>
        /// The Template argument is ignored here, and each new book gets exactly one sheet named
        /// Sheet1, whereas Excel opens the template when one is given.
        /// </summary>
        public Workbook Add(object Template = null) {
            var b = new BookData(app, "Book" + ++app.BookNo);
            b.Insert(new SheetData(b, "Sheet1", false), 0);
            return Open(b);
        }

        // A CSV file: comma-separated; a number becomes a double, other text a string.
        public Workbook Open(string Filename) {
            var b = new BookData(app, Path.GetFileName(Filename));
            var s = b.Insert(new SheetData(b, Path.GetFileNameWithoutExtension(Filename), false), 0);
            var lines = File.ReadAllLines(Filename);
            for (int i = 0; i < lines.Length; i++) {
                var f = lines[i].Split(',');
                for (int j = 0; j < f.Length; j++) {
                    double d;
                    s.Set(i + 1, j + 1, double.TryParse(f[j], NumberStyles.Float, CultureInfo.InvariantCulture, out d) ? (object)d : f[j]);
                }
            }
            return Open(b);
        }

        Workbook Open(BookData b) {
            app.Books.Add(b);
            b.Activate(b.Win, true);
            return new Workbook(b);
        }
    }

    public class Workbook : StandInComObject {
        static Workbook() { Com.Init(); }

        readonly BookData b;
        internal Workbook(BookData b) { this.b = b; }

        public string Name => b.Name;
        public Sheets Worksheets => new Sheets(b, false);
        public Sheets Charts => new Sheets(b, true);
        public Windows Windows => new Windows(b);
        public bool ProtectStructure => b.Protect;
        public bool Final { get { return b.Final; } set { b.Final = value; } }
        public bool MultiUserEditing { get { return b.Shared; } set { b.Shared = value; } }

        public Window NewWindow() {
            var w = new Window(b);
            b.Wins.Add(w);
            b.Activate(w, b.App.Active != b);
            return w;
        }

        /// <summary>
        /// The Password and Windows arguments are ignored here, so a password is never required,
        /// whereas Excel applies both.
        /// </summary>
        public void Protect(object Password = null, object Structure = null, object Windows = null) { b.Protect = Com.Flag(Structure, true); }
        public void Activate() { b.Activate(b.Win, true); }
    }

    // The worksheets or the chart sheets of a workbook.
    public class Sheets {
        readonly BookData b;
        readonly bool charts;
        internal Sheets(BookData b, bool charts) { this.b = b; this.charts = charts; }

        List<SheetData> All => b.Sheets.Where(s => (s.Chart != null) == charts).ToList();
        public int Count => All.Count;
        public object this[object Index] => Com.Pick(All, Index, s => s.Name).Obj();

        public object Add() {
            // Here the new sheet is appended after all sheets, whereas Excel's Sheets.Add with no
            // position inserts it before the active sheet.
            var s = b.Insert(new SheetData(b, b.Unique(charts ? "Chart" : "Sheet", 1, ""), charts), b.Sheets.Count);
            b.ActivateSheet(s);
            return s.Obj();
        }
    }

    public class Windows {
        readonly BookData b;
        internal Windows(BookData b) { this.b = b; }
        public int Count => b.Wins.Count;
        public Window this[int Index] => b.Wins[Index - 1];
    }

    public class Window {
        readonly BookData b;
        XlWindowState state = XlWindowState.xlMaximized;
        internal Window(BookData b) { this.b = b; }

        public object ActiveSheet => b.Active?.Obj();
        public void Activate() { b.Activate(this, b.App.Active != b); }

        public XlWindowState WindowState {
            get { return state; }
            set {
                state = value;
                b.App.FireWindow(2, b, this);
            }
        }
    }

    // A chart sheet.
    public class Chart {
        readonly SheetData s;
        internal Chart(SheetData s) { this.s = s; }
        internal SheetData Sheet => s;
        public string Name => s.Name;
        public object Parent => new Workbook(s.Book);
        public void Activate() { s.Book.ActivateSheet(s); }
    }
}
