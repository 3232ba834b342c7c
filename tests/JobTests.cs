// One test for each thing the add-in does, through the add-in as a host connects it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;
using ObroVik.AddIns.XL;
using ObroVik.AddIns.xlMergeCellsWizard;
using ObroVik.MSO;
using Xunit;
using static Tests.H;
using Excel = Microsoft.Office.Interop.Excel;
using TM = ObroVik.AddIns.Templates.Localization.messages;
using S = ObroVik.AddIns.xlMergeCellsWizard.Localization.strings;

namespace Tests {
    public class JobTests {
        /// <summary>
        /// The add-in assembly's version string, which the unsupported-version message is expected
        /// to contain.
        /// </summary>
        static readonly string Version = typeof(AddinModule).Assembly.GetName().Version.ToString();
        /// <summary>
        /// The message expected when the licence is not activated and no trial days remain: the
        /// expired text, then the buy-page line on a new line.
        /// </summary>
        static readonly string Trial = TM.TrialExpired + Environment.NewLine + S.ProductBuyPage;

        [Fact]
        public void RibbonHasTabGroupAndLargeButton() {
            using (var h = new H(ribbon: false)) {
                // The tab is found by local name because its namespace is whatever the module's
                // Namespace property holds.
                var tab = XElement.Parse(h.M.GetCustomUI("Microsoft.Excel.Workbook")).Descendants().Single(e => e.Name.LocalName == "tab");
                var group = tab.Elements().Single();
                var b = group.Elements().Single();
                Assert.Equal(new[] { "Ixnenex Data", "Merge", "button", Btn, "Merge Cells", "large", "MGC" }, new[] { (string)tab.Attribute("label"),
                    (string)group.Attribute("label"), b.Name.LocalName, (string)b.Attribute("id"), (string)b.Attribute("label"), (string)b.Attribute("size"), (string)b.Attribute("keytip") });
                var button = h.M.GetContainer().Components.OfType<OBDELIXRibbonButton>().Single();
                Assert.True(button.Glyph != null && button.ScreenTip == "Merge Cells Wizard" && button.SuperTip.Length > 0);
                Assert.Same(h.X, obdelixExcelUtils.Application.excelApp);
            }
        }

        [Theory]
        [InlineData("9.0", true, true)]
        [InlineData("9.0", false, false)]
        [InlineData("11.0", true, false)]
        public void StartupWarnsOnExcel2000(string version, bool userControl, bool warns) {
            using (var h = new H(version: version, beforeStart: x => x.X.UserControl = userControl)) {
                Assert.Equal(warns ? new[] { string.Format(TM.NotSupportVersionFormat, S.ProductName, Version) } : new string[0], h.Msgs);
            }
        }

        [Fact]
        public void RegisterWritesOfficeKeyAndUnregisterRemovesIt() {
            using (new H()) {
                Func<string> find = () => {
                    using (var k = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Excel\Addins")) {
                        var name = k?.GetSubKeyNames().FirstOrDefault(n => n.Equals("xlMergeCellsWizard.AddinModule", StringComparison.OrdinalIgnoreCase));
                        using (var a = name == null ? null : k.OpenSubKey(name)) {
                            return a == null ? null : a.GetValue("FriendlyName") + "/" + a.GetValue("LoadBehavior");
                        }
                    }
                };
                AddinModule.AddinRegister(typeof(AddinModule));
                Assert.Equal("Ixnenex Merge Cells Wizard for Microsoft Excel/3", find());
                AddinModule.AddinUnregister(typeof(AddinModule));
                Assert.Null(find());
            }
        }

        [Theory]
        [InlineData(false, 5, 1)]
        [InlineData(true, 0, 0)]
        public void LicenceNoticeOnFirstActivationAfterStartupOnly(bool activated, int trial, int notices) {
            using (var h = new H(activated, trial, beforeStart: x => x.Run(() => x.Book.Activate()))) {
                h.Run(() => h.Book.Activate());
                h.Run(() => h.X.Workbooks.Add());
                Assert.Equal(Enumerable.Repeat(string.Format(TM.LicenceNotice, S.ProductNameShort, 5) + Environment.NewLine + S.ProductBuyPage, notices), h.Msgs);
            }
        }

        [Fact]
        public void ButtonEnabledOnlyOnWorksheetInOpenWindow() {
            using (var h = new H()) {
                h.Book.Charts.Add();
                bool onChart = h.Press();
                h.Sh.Activate();
                bool onSheet = h.Press();
                h.Book.Windows[1].WindowState = Excel.XlWindowState.xlMinimized;
                bool minimised = h.Press();
                h.Book.Windows[1].WindowState = Excel.XlWindowState.xlNormal;
                Assert.Equal(new[] { false, true, false, true }, new[] { onChart, onSheet, minimised, h.Press() });
                Assert.Equal(2, h.Opened);
            }
        }

        [Theory]
        [InlineData("edit")]
        [InlineData("excel2000")]
        [InlineData("windows")]
        [InlineData("shared")]
        [InlineData("merged")]
        [InlineData("chart")]
        [InlineData("final")]
        [InlineData("protected")]
        [InlineData("licence")]
        public void LaunchRefusedWithItsMessage(string kind) {
            // Only "licence" runs unactivated, with the default 0 trial days, which gives the
            // Trial text; only "excel2000" runs as version 9.0.
            using (var h = new H(activated: kind != "licence", version: kind == "excel2000" ? "9.0" : "11.0")) {
                h.Fill("a,b|c,d").Sel("A1:B2");
                var expected = new[] {
                    "edit", TM.CellEditMode, "excel2000", string.Format(TM.NotSupportVersionFormat, S.ProductName, Version),
                    "windows", TM.SeveralWindows, "shared", TM.SharedWorkbook, "merged", TM.MergedCellsQuestion,
                    "chart", ObroVik.AddIns.xlMergeCellsWizard.Localization.messages.ErrorContainsData, "final", TM.WorkbookFinal,
                    "protected", TM.ProtectedSheet, "licence", Trial };
                if (kind == "edit") {
                    h.X.Ready = false;
                } else if (kind == "windows") {
                    h.Book.NewWindow();
                } else if (kind == "shared") {
                    h.Book.MultiUserEditing = true;
                } else if (kind == "merged") {
                    h.R("A1:B1").Merge();
                } else if (kind == "chart") {
                    h.Book.Charts.Add();
                    // A chart keeps the ribbon button disabled, as the previous test expects, so
                    // it is forced on here to let the press reach the add-in's own check.
                    h.M.GetContainer().Components.OfType<OBDELIXRibbonButton>().Single().Enabled = true;
                } else if (kind == "final") {
                    h.Book.Final = true;
                } else if (kind == "protected") {
                    h.Sh.Protect();
                }
                string before = h.Grid("A1:B2");
                // Clears messages from startup, such as the Excel 2000 warning, so only the
                // launch's message is compared.
                h.Msgs.Clear();
                // The false answers the first question with Cancel. Messages that have a single
                // button are confirmed by the driver without taking an answer.
                h.Answers.Enqueue(false);
                Assert.True(h.Press());
                Assert.Equal(new[] { expected[Array.IndexOf(expected, kind) + 1] }, h.Msgs);
                Assert.Equal(0, h.Opened);
                Assert.Equal(before, h.Grid("A1:B2"));
            }
        }

        [Fact]
        public void AcceptedQuestionsOpenTheDialog() {
            using (var h = new H()) {
                h.Fill("a,b|c,d").R("A1:B1").Merge();
                h.Book.NewWindow();
                h.Book.MultiUserEditing = true;
                h.Sel("A1:B2");
                h.Press();
                Assert.Equal(new[] { TM.SeveralWindows, TM.SharedWorkbook, TM.MergedCellsQuestion }, h.Msgs);
                Assert.Equal(1, h.Opened);
            }
        }

        /// <summary>
        /// The grid is 3 rows by 5 columns with column C empty (a,b,,c,d / e,f,,g,h / i,j,,k,l).
        /// The result is the grid, a space and the merged areas, so a run without merges ends in a
        /// space.
        /// </summary>
        static void Directions(int dir, string sel, int method, bool merge, string expected) {
            using (var h = new H()) {
                h.Fill("a,b,,c,d|e,f,,g,h|i,j,,k,l").Merge(sel, Opt(dir, method, merge: merge));
                Assert.Equal(expected, h.Grid("A1:E3") + " " + h.Merges("A1:E3"));
            }
        }

        [Theory]
        [InlineData(0, false, "a;b,,,c,d|e;f,,,g,h|i,j,,k,l ")]
        [InlineData(1, false, ",a;b,,c,d|,e;f,,g,h|i,j,,k,l ")]
        [InlineData(0, true, "a;b,,,c,d|e;f,,,g,h|i,j,,k,l A1:B1 A2:B2")]
        public void ColumnsIntoOne(int method, bool merge, string expected) {
            Directions(0, "A1:B2", method, merge, expected);
        }

        [Theory]
        [InlineData(0, false, "a;e,b;f,,c,d|,,,g,h|i,j,,k,l ")]
        [InlineData(1, false, ",,,c,d|a;e,b;f,,g,h|i,j,,k,l ")]
        [InlineData(0, true, "a;e,b;f,,c,d|,,,g,h|i,j,,k,l A1:A2 B1:B2")]
        public void RowsIntoOne(int method, bool merge, string expected) {
            Directions(1, "A1:B2", method, merge, expected);
        }

        [Theory]
        [InlineData("A1:B2", 0, false, "a;b;e;f,,,c,d|,,,g,h|i,j,,k,l ")]
        [InlineData("A1:B2", 1, false, ",a;b;e;f,,c,d|,,,g,h|i,j,,k,l ")]
        [InlineData("A1:B2", 2, false, ",,,c,d|a;b;e;f,,,g,h|i,j,,k,l ")]
        [InlineData("A1:B2", 3, false, ",,,c,d|,a;b;e;f,,g,h|i,j,,k,l ")]
        [InlineData("A1:B2", 0, true, "a;b;e;f,,,c,d|,,,g,h|i,j,,k,l A1:B2")]
        [InlineData("A1:B2,D2:E3", 3, false, ",,,c,d|,a;b;e;f,,,|i,j,,,g;h;k;l ")]
        [InlineData("A1:B2,D2:E3", 0, true, "a;b;e;f,,,c,d|,,,g;h;k;l,|i,j,,, A1:B2 D2:E3")]
        public void CellsIntoOne(string sel, int method, bool merge, string expected) {
            Directions(2, sel, method, merge, expected);
        }

        [Fact]
        public void MergeForcesClearAndClearOffKeepsSources() {
            using (var h = new H()) {
                string seen = null;
                h.Fill("a,b|c,d").Merge("A1:B2", f => {
                    Opt(clear: false, merge: true)(f);
                    seen = Chk(f, "Clear").Checked + " " + Chk(f, "Clear").Enabled;
                    Chk(f, "Merge").Checked = false;
                    seen += " " + Chk(f, "Clear").Checked + " " + Chk(f, "Clear").Enabled;
                });
                Assert.Equal("True False False True", seen);
                Assert.Equal("a;b,b|c;d,d", h.Grid("A1:B2"));
            }
        }

        [Theory]
        [InlineData("", "WarningSelectValidRange")]
        [InlineData("A1", "WarningSingleCell")]
        [InlineData("A1:D9", "WarningSingleCell")]
        [InlineData("protected", "ProtectedWorkbook")]
        public void OkRefusesRangeAndKeepsDialogOpen(string range, string message) {
            using (var h = new H()) {
                h.Fill("x", "B2");
                if (range == "protected") {
                    h.Book.Protect();
                    range = "A1:D9";
                }
                h.Merge("A1:D9", Opt(range: range));
                Assert.Equal(new[] { typeof(TM).GetProperty(message).GetValue(null) }, h.Msgs);
                Assert.Equal(2, h.Opened);
                Assert.Equal("x", h.R("B2").Value2);
            }
        }

        [Fact]
        public void BackupKeptAfterChange() {
            using (var h = new H()) {
                h.Fill("a,b|c,d").Merge("A1:B2", Opt(backup: true));
                var copy = (Excel.Worksheet)h.Book.Worksheets["Sheet1 (2)"];
                Assert.Equal("a,b|c,d", h.Grid("A1:B2", copy));
                Assert.Equal("a;b,|c;d,", h.Grid("A1:B2"));
                Assert.Equal("Sheet1", ((Excel.Worksheet)h.X.ActiveSheet).Name);
            }
        }

        [Fact]
        public void SettingsRememberedBetweenRuns() {
            using (var h = new H()) {
                string seen = null;
                h.Fill("a,b|c,d").Merge("A1:B2", f => { Opt(2, 3, "--", clear: false, skip: true, wrap: true)(f); f.Location = new System.Drawing.Point(123, 45); });
                h.Dlg(f => seen = string.Join(" ", Combo(f, "Direction").SelectedIndex, Combo(f, "Method").SelectedIndex, Combo(f, "Separator").Text,
                    Chk(f, "Clear").Checked, Chk(f, "Merge").Checked, Chk(f, "IgnoreEmptyCells").Checked, Chk(f, "WrapText").Checked, Chk(f, "Backup").Checked, f.Location), false).Press();
                Assert.Equal("2 3 -- False False True True False {X=123,Y=45}", seen);
            }
        }

        /// <summary>
        /// Calls the protected Control.OnKeyDown by reflection so the box's key handling runs
        /// without a real keystroke.
        /// </summary>
        static void Key(Control c, Keys keys) {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { new KeyEventArgs(keys) });
        }

        [Fact]
        public void SpaceAndAltEnterInsertNamesThatJoinAsCharacters() {
            using (var h = new H()) {
                string[] items = null;
                h.Fill("a,b|c,d").Merge("A1:B2", f => {
                    Opt(sep: "-")(f);
                    var box = Combo(f, "Separator").InnerTextBox;
                    box.SelectionStart = 1;
                    Key(box, Keys.Space);
                    Key(box, Keys.Return | Keys.Alt);
                });
                h.Dlg(f => items = Combo(f, "Separator").Items.Select(i => i.ToString()).ToArray(), false).Press();
                Assert.Equal("a- \nb,|c- \nd,", h.Grid("A1:B2"));
                Assert.Equal(new[] { ";", ",", ".", "Space", "Line break", "-SpaceLine break" }, items);
            }
        }

        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void HelpOpensTheDirectionsPage(int dir) {
            using (var h = new H()) {
                // A fake xdg-open script that appends its arguments to a log is put first on PATH
                // (using ':' and chmod, so this runs on a Unix-like system). PATH is restored in
                // finally even when the press fails.
                string bin = Path.Combine(Path.GetTempPath(), "mcw-tests-bin"), log = Path.Combine(bin, "log"), path = Environment.GetEnvironmentVariable("PATH");
                Directory.CreateDirectory(bin);
                File.Delete(log);
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> '" + log + "'\n");
                System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
                Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
                try {
                    h.Sel("A1:B2");
                    h.Dlg(f => {
                        Combo(f, "Direction").SelectedIndex = dir;
                        C<ObroVik.AddIns.Templates.OptionsTemplate>(f, "mainTemplate").BottomPanel.Controls.OfType<Button>()
                            .Single(b => b.Text == ObroVik.AddIns.Templates.Localization.ui.ButtonHelp).PerformClick();
                    }, false).Press();
                } finally {
                    Environment.SetEnvironmentVariable("PATH", path);
                }
                // The opener runs as a separate process, so the log is polled for up to 100 × 50
                // ms = 5 s.
                for (int i = 0; i < 100 && !File.Exists(log); i++) {
                    System.Threading.Thread.Sleep(50);
                }
                // The help link for each direction index is expected, with "?excel=11.0" taken
                // from the harness's default Excel version.
                Assert.Equal(new[] { S.ProductHelpLinkColumns, S.ProductHelpLinkRows, S.ProductHelpLinkCells }[dir] + "?excel=11.0\n", File.ReadAllText(log));
            }
        }

        [Fact]
        public void RangeBoxFollowsSelectionTableLocksMergeCancelReselects() {
            using (var h = new H()) {
                string seen = null;
                h.Fill("a,b,c|d,e,f").Sh.ListObjects.Add(Excel.XlListObjectSourceType.xlSrcRange, h.R("C1:C2"));
                h.Sel("A1:B2");
                h.Dlg(f => {
                    var box = C<TextBox>(f, "textBoxRange");
                    Chk(f, "Merge").Checked = true;
                    seen = box.Text;
                    h.Sel("B1:C2");
                    seen += " " + box.Text + " " + Chk(f, "Merge").Checked + " " + Chk(f, "Merge").Enabled;
                    h.Sel("A2:B2");
                    seen += " " + box.Text + " " + Chk(f, "Merge").Enabled;
                }, false).Press();
                Assert.Equal("A1:B2 B1:C2 False False A2:B2 True", seen);
                Assert.Equal("A1:B2", h.Address(h.X.Selection));
            }
        }

        [Fact]
        public void OfferedBoxGetsSplitButtonWhoseItemsPresetTheDialogWithoutSavingIt() {
            using (var h = new H(ribbon: false)) {
                // Stores direction 2 as the saved setting before the box is offered.
                new obdelixRegistry().cbDirectionIndex = 2;
                var box = new OBDELIXRibbonBox(h.M.GetContainer()) { Id = "TabIxnenexData_GroupMerge_Box2" };
                // The box is handed to the add-in before GetCustomUI, so the split button and its
                // menu are expected in the box when the UI is built.
                AddinManager.Getinstance().GetRibbonBox(box);
                h.M.GetCustomUI("Microsoft.Excel.Workbook");
                var split = box.Controls.OfType<OBDELIXRibbonSplitButton>().Single();
                Assert.Equal("TabIxnenexData_GroupMerge_MergeCells Merge1 Merge2 Merge3", split.Id + " " + string.Join(" ",
                    split.Controls.Single().Controls.Select(c => c.Id.Replace("TabIxnenexData_GroupMerge_MenuMergeCells_", ""))));
                string item = "TabIxnenexData_GroupMerge_MenuMergeCells_Merge2";
                h.Book.Charts.Add();
                // Both the menu item and the split button must refuse on a chart; || runs the
                // second press only when the first returns false.
                Assert.False(h.Press(item) || h.Press());
                int dir = -1;
                h.Sh.Activate();
                h.Fill("a,b|c,d").Sel("A1:B2");
                // Item Merge2 is expected to open the dialog with direction index 1. The split
                // button afterwards still shows the saved 2, so the preset was not saved.
                h.Dlg(f => dir = Combo(f, "Direction").SelectedIndex, false).Press(item);
                Assert.Equal(1, dir);
                h.Dlg(f => dir = Combo(f, "Direction").SelectedIndex, false).Press(split.Id);
                Assert.Equal(2, dir);
            }
        }
    }
}
