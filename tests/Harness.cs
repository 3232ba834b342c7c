// Test harness: a stand-in Excel with the add-in connected as a host would, and a driver that answers its dialogs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using ObroVik.AddIns.xlMergeCellsWizard;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Cb = ObroVik.AddIns.ObdelixControls.ComboBox;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests {
    public class H : IDisposable {
        public const string Btn = "TabIxnenex_GroupMerge_MergeCells";
        public readonly Excel.Application X = new Excel.Application();
        public readonly Excel.Workbook Book;
        public readonly Excel.Worksheet Sh;
        public readonly AddinModule M;
        public readonly List<string> Msgs = new List<string>();
        public readonly Queue<bool> Answers = new Queue<bool>();   // answers to questions, OK when empty
        readonly Queue<Tuple<Action<mainForm>, bool>> steps = new Queue<Tuple<Action<mainForm>, bool>>();
        public int Opened;   // visits of the dialog
        public bool CancelProgress;   // Cancel in the progress window as the work starts
        public bool CancelAtFirstCell;   // Cancel at the progress window's first update, after the first cell is read
        Exception error;

        public H(bool activated = true, int trial = 0, string version = "11.0", bool ribbon = true, Action<H> beforeStart = null) {
            ObdelixMCWThread.CoObdelixMCWThreadClass.SetLicenceStateForTests(activated, trial);
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\Ixnenex", false);
            X.Version = version;
            Book = X.Workbooks.Add();
            Sh = (Excel.Worksheet)X.ActiveSheet;
            // the work starts by selecting its range
            X.SheetSelectionChange += (sheet, range) => {
                if (CancelProgress && Progress?.Visible == true) {
                    CancelProgress = false;
                    Progress.Controls.OfType<Button>().First().PerformClick();
                }
                if (CancelAtFirstCell && Progress?.Visible == true) {
                    CancelAtFirstCell = false;
                    var cancel = Progress.Controls.OfType<Button>().First();
                    cancel.BeginInvoke((Action)cancel.PerformClick);
                    System.Threading.Thread.Sleep(60);   // past the window's 50 ms, so the first update pumps the click
                }
            };
            M = new AddinModule();
            M.Connect(X);
            if (ribbon) {
                M.GetCustomUI("Microsoft.Excel.Workbook");
            }
            beforeStart?.Invoke(this);
            Run(M.StartupComplete);
        }

        // The library's progress window, once shown until the add-in disconnects.
        public Form Progress {
            get { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Controls.OfType<ProgressBar>().Any()); }
        }

        public void Dispose() {
            M.Disconnect();
        }

        // The next visit of the dialog: set its controls, then press OK (or Cancel). Unscripted visits press Cancel.
        public H Dlg(Action<mainForm> set = null, bool ok = true) {
            steps.Enqueue(Tuple.Create(set, ok));
            return this;
        }

        public bool Press(string id = Btn) {
            bool done = false;
            Run(() => done = M.RibbonAction(id));
            return done;
        }

        // Selects sel, opens the dialog, sets it with set and presses OK.
        public H Merge(string sel, Action<mainForm> set) {
            Sel(sel);
            Dlg(set).Press();
            return this;
        }

        // Runs a with the driver: a WinForms timer that ticks inside the modal loops a opens.
        public void Run(Action a) {
            var clock = Stopwatch.StartNew();
            object last = null;
            bool timedOut = false;
            using (var t = new Timer { Interval = 15 }) {
                t.Tick += (s, e) => Guard(() => {
                    var forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
                    var msg = forms.LastOrDefault(f => f.GetType().Name == "MessageForm");
                    var dlg = forms.OfType<mainForm>().LastOrDefault();
                    if (error != null || clock.Elapsed.TotalSeconds > 10) {
                        timedOut = error == null;
                        forms.ForEach(f => f.Close());
                    } else if (msg != null) {
                        if (msg != last) {
                            last = msg;
                            Msgs.Add(msg.Controls.OfType<Label>().First().Text);
                            var buttons = msg.Controls.OfType<Button>().ToList();
                            bool ok = buttons.Count == 1 || Answers.Count == 0 || Answers.Dequeue();
                            Post(msg, () => buttons.First(b => b.DialogResult == (ok ? DialogResult.OK : DialogResult.Cancel)).PerformClick());
                        }
                    } else if (Progress?.Visible == true) {
                    } else if (dlg != null && dlg != last) {
                        last = dlg;
                        Opened++;
                        var step = steps.Count > 0 ? steps.Dequeue() : Tuple.Create<Action<mainForm>, bool>(null, false);
                        var tpl = C<ObroVik.AddIns.Templates.OptionsTemplate>(dlg, "mainTemplate");
                        Post(dlg, () => {
                            step.Item1?.Invoke(dlg);
                            (step.Item2 ? tpl.ButtonOK : tpl.ButtonCancel).PerformClick();
                        });
                    }
                });
                t.Start();
                try {
                    a();
                } finally {
                    t.Stop();
                }
            }
            Assert.False(timedOut, "a dialog stayed open");
            if (error != null) {
                throw new Exception("in a dialog: " + error.Message, error);
            }
        }

        // A failure in the driver or a step is kept for Run; the next tick closes the dialogs.
        void Guard(Action a) {
            try {
                a();
            } catch (Exception e) {
                error = error ?? e;
            }
        }

        void Post(Form f, Action a) {
            f.BeginInvoke((Action)(() => Guard(a)));
        }

        public static T C<T>(Control f, string name) where T : Control {
            return (T)f.Controls.Find(name, true)[0];
        }

        public static CheckBox Chk(Control f, string name) {
            return C<CheckBox>(f, "checkBox" + name);
        }

        public static Cb Combo(Control f, string name) {
            return C<Cb>(f, "comboBox" + name);
        }

        // Sets the dialog's options: direction, placement, separator and the checkboxes.
        public static Action<mainForm> Opt(int dir = 0, int method = 0, string sep = ";", bool clear = true, bool merge = false,
            bool skip = false, bool wrap = false, bool backup = false, string range = null) {
            return f => {
                Combo(f, "Direction").SelectedIndex = dir;
                Combo(f, "Method").SelectedIndex = method;
                Combo(f, "Separator").Text = sep;
                Chk(f, "Merge").Checked = false;
                Chk(f, "Clear").Checked = clear;
                Chk(f, "Merge").Checked = merge;
                Chk(f, "IgnoreEmptyCells").Checked = skip;
                Chk(f, "WrapText").Checked = wrap;
                Chk(f, "Backup").Checked = backup;
                if (range != null) {
                    C<TextBox>(f, "textBoxRange").Text = range;
                }
            };
        }

        public Excel.Range R(string address) {
            return Sh.get_Range(address);
        }

        public void Sel(string address) {
            R(address).Select();
        }

        // Cells from A1 on: rows split by '|', cells by ','; numbers stay text.
        public H Fill(string grid, string at = "A1") {
            var rows = grid.Split('|');
            var top = R(at);
            for (int r = 0; r < rows.Length; r++) {
                var cells = rows[r].Split(',');
                for (int c = 0; c < cells.Length; c++) {
                    ((Excel.Range)top[r + 1, c + 1]).Value2 = cells[c] == "" ? null : cells[c];
                }
            }
            return this;
        }

        // The values of a rectangle in Fill's form.
        public string Grid(string address, Excel.Worksheet sheet = null) {
            var r = (sheet ?? Sh).get_Range(address);
            return string.Join("|", Enumerable.Range(1, r.Rows.Count).Select(i => string.Join(",",
                Enumerable.Range(1, r.Columns.Count).Select(j => Convert.ToString(((Excel.Range)r[i, j]).Value2)))));
        }

        // The merged areas that touch a rectangle, as "A1:B1 C1:C2".
        public string Merges(string address) {
            var r = R(address);
            return string.Join(" ", Enumerable.Range(1, r.Rows.Count).SelectMany(i => Enumerable.Range(1, r.Columns.Count)
                .Select(j => (Excel.Range)r[i, j])).Where(c => true.Equals(c.MergeCells)).Select(c => Address(c.MergeArea)).Distinct());
        }

        public string Address(object range) {
            return ((Excel.Range)range).get_Address(false, false);
        }
    }
}
