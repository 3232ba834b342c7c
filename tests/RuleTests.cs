// The rules, branches and error paths the add-in rests on.
using System.Linq;
using System.Windows.Forms;
using ObroVik.AddIns.xlMergeCellsWizard;
using Xunit;
using static Tests.H;
using Excel = Microsoft.Office.Interop.Excel;
using TM = ObroVik.AddIns.Templates.Localization.messages;

namespace Tests {
    /// <summary>
    /// Drives the merge-cells wizard end to end on a worksheet through the helper H: each test
    /// fills cells, runs a merge on a selection with options from Opt, then checks the resulting
    /// grid, the messages shown, the progress window and any backup sheets. The direction number
    /// picks the join, as the expected grids show: 0 joins each row into its first cell, 1 joins
    /// each column into its top cell, and 2 joins every cell into the top-left cell in row order.
    /// In the expected strings, ";" is the separator the merge writes between joined values.
    /// </summary>
    public class RuleTests {
        /// <summary>
        /// With clear set, the source cells are emptied and the formulas in B2 and C2 are gone, so
        /// the trimmed formula text is empty; without it, both formulas survive as "=x =\"\"".
        /// </summary>
        [Theory]
        [InlineData(0, true, "a;b,,|c;d,,", "")]
        [InlineData(1, true, "a;c,b;d,|,,", "")]
        [InlineData(2, true, "a;b;c;d,,|,,", "")]
        [InlineData(0, false, "a;b,b,|c;d,d,", "=x =\"\"")]
        public void ClearEmptiesSourcesWithFormulasTurnedToValuesFirst(int dir, bool clear, string expected, string formulas) {
            using (var h = new H()) {
                h.Fill("a,b,|c,d,");
                h.R("B2").Formula = "=x";
                h.R("C2").Formula = "=\"\"";
                h.Merge("A1:C2", Opt(dir, clear: clear, skip: true));
                Assert.Equal(expected, h.Grid("A1:C2"));
                Assert.Equal(formulas, (h.R("B2").Formula + " " + h.R("C2").Formula).Trim());
            }
        }

        /// <summary>
        /// Skipping decides whether the empty A1 adds a leading separator, so ",a,b" gives ";a;b"
        /// without skip and "a;b" with it.
        /// </summary>
        [Theory]
        [InlineData(",a,b", "A1:C1", 0, false, ";a;b")]
        [InlineData(",a,b", "A1:C1", 0, true, "a;b")]
        [InlineData(",|a|b", "A1:A3", 1, false, ";a;b")]
        [InlineData(",|a|b", "A1:A3", 1, true, "a;b")]
        [InlineData(",a|b,", "A1:B2", 2, false, ";a;b;")]
        [InlineData(",a|b,", "A1:B2", 2, true, "a;b")]
        public void SkipEmptyCells(string fill, string sel, int dir, bool skip, string expected) {
            using (var h = new H()) {
                // The "o" cells at E1 and A5 stretch the used range to start at A1; the
                // larger-selection test shows selections are cropped to that range, so without
                // them the empty A1 could fall outside it.
                h.Fill(fill).Fill("o", "E1").Fill("o", "A5").Merge(sel, Opt(dir, skip: skip));
                Assert.Equal(expected, h.R("A1").Value2);
            }
        }

        /// <summary>
        /// Only the result cell A1 gets wrapping; B2, a cleared source, stays False in every
        /// direction.
        /// </summary>
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        [InlineData(2)]
        public void WrapTextOnTheResultCell(int dir) {
            using (var h = new H()) {
                h.Fill("a,b|c,d").Merge("A1:B2", Opt(dir, wrap: true));
                Assert.Equal("True False", h.R("A1").WrapText + " " + h.R("B2").WrapText);
            }
        }

        /// <summary>
        /// Joining by row ignores the hidden column B. Joining by column or over all cells keeps
        /// its cells as empty parts: column B becomes ";", and all cells in row order give "a;;c;".
        /// </summary>
        [Theory]
        [InlineData(0, "a;b,|c;d,")]
        [InlineData(1, "a;c,;|,")]
        [InlineData(2, "a;;c;,|,")]
        public void HiddenColumnGivesValueOnlyForColumnsIntoOne(int dir, string expected) {
            using (var h = new H()) {
                h.Fill("a,b|c,d").R("B1").EntireColumn.Hidden = true;
                h.Merge("A1:B2", Opt(dir));
                Assert.Equal(expected, h.Grid("A1:B2"));
            }
        }

        /// <summary>
        /// A merged area counts as one value: with A1:B1 merged, row 1 gives "x;c", not "x;;c".
        /// When the merge is the whole selection, its empty cells still add separators, giving
        /// "x;;". Only the merged-cells question is asked.
        /// </summary>
        [Theory]
        [InlineData(0, "x,,c|d,e,f", "A1:B1", "A1:C2", "x;c,,|d;e;f,,|,,/A1:B1")]
        [InlineData(1, "x,b1|,b2|y,b3", "A1:A2", "A1:B3", "x;y,b1;b2;b3,|,,|,,/A1:A2")]
        [InlineData(2, "x,,c|d,e,f", "A1:B1", "A1:C2", "x;c;d;e;f,,|,,|,,/A1:B1")]
        [InlineData(0, "x,,", "A1:C1", "A1:C1", "x;;,,|,,|,,/")]
        public void MergedCellsInSelectionAddNoSeparatorAndWholeMergeIsUnmerged(int dir, string fill, string merged, string sel, string expected) {
            using (var h = new H()) {
                h.Fill(fill).R(merged).Merge();
                h.Merge(sel, Opt(dir));
                Assert.Equal(new[] { TM.MergedCellsQuestion }, h.Msgs);
                Assert.Equal(expected, h.Grid("A1:C3") + "/" + h.Merges("A1:C3"));
            }
        }

        /// <summary>
        /// A typed name ends up in the stored list, which keeps six entries: "-" is appended and
        /// "u1" is dropped. "U3" matches the existing "u3", and " " and "line BREAK" join as a
        /// space and a newline; these leave the list as it was.
        /// </summary>
        [Theory]
        [InlineData("-", "a-b", "u2 u3 u4 u5 u6 -")]
        [InlineData("U3", "aU3b", "u1 u2 u3 u4 u5 u6")]
        [InlineData(" ", "a b", "u1 u2 u3 u4 u5 u6")]
        [InlineData("line BREAK", "a\nb", "u1 u2 u3 u4 u5 u6")]
        public void SeparatorNamesJoinAsCharactersAndUserListKeepsItsRules(string typed, string joined, string stored) {
            using (var h = new H()) {
                string[] items = null;
                // Seeds the stored user separator list with six entries before the run.
                new obdelixRegistry().cbSeparatorList = new[] { "u1", "u2", "u3", "u4", "u5", "u6" };
                h.Fill("a,b").Merge("A1:B1", Opt(sep: typed));
                // Reads the separator list the dialog shows after its first five items.
                h.Dlg(f => items = Combo(f, "Separator").Items.Skip(5).Select(i => i.ToString()).ToArray(), false).Press();
                Assert.Equal(joined, h.R("A1").Value2);
                Assert.Equal(stored, string.Join(" ", items));
            }
        }

        /// <summary>
        /// The data sits at B2:C3, so both the whole sheet and A1:D9 are cropped to it, and the
        /// selection is left as B2:C3.
        /// </summary>
        [Theory]
        [InlineData("A1:IV65536")]
        [InlineData("A1:D9")]
        public void WholeSheetOrLargerSelectionCroppedToUsedRange(string sel) {
            using (var h = new H()) {
                h.Fill("a,b|c,d", "B2").Merge(sel, Opt());
                Assert.Equal(",,,|,a;b,,|,c;d,,|,,,", h.Grid("A1:D4"));
                Assert.Equal("B2:C3", h.Address(h.X.Selection));
            }
        }

        /// <summary>
        /// A1:J1000 is 10,000 cells, and "z" at J1000 keeps the used range as large as the
        /// selection.
        /// </summary>
        [Fact]
        public void LongTaskQuestionDeclinedLeavesSheetAndMakesNoBackup() {
            using (var h = new H()) {
                // The queued false declines the long-time question, so nothing runs and no backup
                // sheet is added.
                h.Answers.Enqueue(false);
                h.Fill("a,b").Fill("z", "J1000").Merge("A1:J1000", Opt(backup: true));
                Assert.Equal(new[] { ObroVik.AddIns.xlMergeCellsWizard.Localization.messages.LongTimeProcess }, h.Msgs);
                Assert.Equal("a,b", h.Grid("A1:B1"));
                Assert.Equal(1, h.Book.Worksheets.Count);
            }
        }

        /// <summary>
        /// 2,400 cells is above the 1,000-cell progress threshold, so the progress window exists
        /// and can be cancelled; an unchanged sheet leads to the backup being deleted.
        /// </summary>
        [Fact]
        public void ProgressCancelledAtOnceStopsLeavesSheetDeletesBackup() {
            using (var h = new H()) {
                h.R("A1:B1200").Value2 = "x";
                h.CancelProgress = true;
                h.Merge("A1:B1200", Opt(backup: true));
                Assert.Equal(new[] { TM.WarningAddInStopped }, h.Msgs);
                Assert.Equal("x,x|x,x", h.Grid("A1:B2"));
                Assert.Equal(1, h.Book.Worksheets.Count);
                h.M.Disconnect();
                Assert.Null(h.Progress);
            }
        }

        // A run cancelled after it changed the sheet keeps the backup: formulas turned to values (rows),
        // a cleared cell (all cells), an unmerged selection (cancelled at once).
        [Theory]
        [InlineData(0, false)]
        [InlineData(2, false)]
        [InlineData(0, true)]
        public void ProgressCancelledAfterChangeKeepsBackup(int dir, bool merged) {
            using (var h = new H()) {
                h.R("A1:B1200").Value2 = "x";
                h.R("A1").Formula = "=x";
                if (merged) {
                    h.R("A1:B1200").Merge();
                }
                // The unmerged cases cancel at the first cell, after formulas have already become
                // values; the merged case cancels at once, after the unmerge.
                h.CancelAtFirstCell = !merged;
                h.CancelProgress = merged;
                h.Merge("A1:B1200", Opt(dir, backup: true));
                Assert.Equal(TM.WarningAddInStopped, h.Msgs.Last());   // after the merged-cells question
                // The backup is the sheet copy named "Sheet1 (2)", and it still holds the original
                // formula.
                var copy = ((Excel.Worksheet)h.Book.Worksheets["Sheet1 (2)"]).get_Range("A1");
                Assert.Equal("=x", copy.Formula);
                // MergeCells comes back as an object, so it is compared through true.Equals rather
                // than cast.
                Assert.Equal(merged, true.Equals(copy.MergeCells));
            }
        }

        /// <summary>
        /// The licence is refused only while the OK options are applied, after the dialog opened,
        /// so the run shows TrialExpired and leaves no changes and no backup.
        /// </summary>
        [Fact]
        public void LicenceRefusedAtOkStopsAndLeavesNoBackup() {
            using (var h = new H()) {
                h.Fill("a,b").Merge("A1:B1", f => {
                    Opt(backup: true)(f);
                    ObdelixMCWThread.CoObdelixMCWThreadClass.SetLicenceStateForTests(false, 0);
                });
                Assert.Equal(new[] { TM.TrialExpired }, h.Msgs);
                Assert.Equal("a,b", h.Grid("A1:B1"));
                Assert.Equal(1, h.Book.Worksheets.Count);
            }
        }

        /// <summary>
        /// 1,000 cells show no progress window and 1,001 cells do; either way the column is joined
        /// into A1 as "x" repeated once per cell.
        /// </summary>
        [Theory]
        [InlineData("A1:A1000", false)]
        [InlineData("A1:A1001", true)]
        public void ProgressWindowOnlyAboveThousandCells(string sel, bool shown) {
            using (var h = new H()) {
                h.R(sel).Value2 = "x";
                h.Merge(sel, Opt(1));
                Assert.Equal(shown, h.Progress != null);
                Assert.Equal(string.Join(";", Enumerable.Repeat("x", h.R(sel).Count)), h.R("A1").Value2);
            }
        }

        /// <summary>
        /// A vertical merge across both rows conflicts with the row-by-row join; after the
        /// merged-cells question the run reports ErrorSelectedRange and keeps every value.
        /// </summary>
        [Fact]
        public void ClearingPartOfMergedAreaWarnsAndStops() {
            using (var h = new H()) {
                h.Fill("x,b|,d").R("A1:A2").Merge();
                h.Merge("A1:B2", Opt());
                Assert.Equal(new[] { TM.MergedCellsQuestion, TM.ErrorSelectedRange }, h.Msgs);
                Assert.Equal("x,b|,d", h.Grid("A1:B2"));
            }
        }

        /// <summary>
        /// The 3 given to the helper is the day count the expected notice is formatted with, and
        /// the merge still runs. StartsWith is used because other visible labels may follow the
        /// notice.
        /// </summary>
        [Fact]
        public void TrialDaysLeftLetMergeRunWithNoticeInDialog() {
            using (var h = new H(false, 3)) {
                string nag = null;
                h.Fill("a,b").Merge("A1:B1", f => nag = string.Join("", C<ObroVik.AddIns.Templates.OptionsTemplate>(f, "mainTemplate").BottomPanel
                    .Controls.OfType<Label>().Where(l => l.Visible).Select(l => l.Text)));
                Assert.StartsWith(string.Format(TM.LicenceNotice, ObroVik.AddIns.xlMergeCellsWizard.Localization.strings.ProductNameShort, 3), nag);
                Assert.Equal("a;b,", h.Grid("A1:B1"));
            }
        }
    }
}
