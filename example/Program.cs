// The host's part and no more: plays Excel loading the add-in. The stand-in Excel opens the CSV file
// and selects the range; the add-in is registered as COM registration would do it, created from the
// ProgId found in Office's add-in key and connected as Office does; then a ribbon control is pressed.
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using ObroVik.MSO;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelHost {
    static class Program {
        [STAThread]
        static void Main(string[] args) {
            string file = args.Length > 0 ? args[0] : "sample.csv";
            string address = args.Length > 1 ? args[1] : "A1:C3";
            string controlId = args.Length > 2 ? args[2] : "TabIxnenex_GroupMerge_MergeCells";

            var excel = new Excel.Application();
            Excel.Workbook book = excel.Workbooks.Open(Path.GetFullPath(file));
            var sheet = (Excel.Worksheet)excel.ActiveSheet;
            sheet.get_Range(address).Select();

            Type moduleType = typeof(ObroVik.AddIns.xlMergeCellsWizard.AddinModule);
            ObroVik.AddIns.xlMergeCellsWizard.AddinModule.AddinRegister(moduleType);
            // ProgIds are matched without case, as COM does (Mono's registry also lowers key names).
            string progId;
            using (RegistryKey addins = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Office\Excel\Addins")) {
                progId = addins.GetSubKeyNames().First(name => Equals(addins.OpenSubKey(name).GetValue("LoadBehavior"), 3));
            }
            Type type = moduleType.Assembly.GetTypes().First(t => t.GetCustomAttributes(typeof(ProgIdAttribute), false)
                .Cast<ProgIdAttribute>().Any(a => string.Equals(a.Value, progId, StringComparison.OrdinalIgnoreCase)));
            Console.WriteLine("Registered add-in: " + progId + " (" + type.FullName + ")");

            var module = (OBDELIXAddinModule)Activator.CreateInstance(type);
            module.Connect(excel);
            Console.WriteLine(module.GetCustomUI("Microsoft.Excel.Workbook"));
            module.StartupComplete();
            book.Activate();

            Console.WriteLine("Pressing " + controlId + ": " + (module.RibbonAction(controlId) ? "done" : "the control is missing or disabled"));

            Excel.Range used = sheet.UsedRange;
            for (int row = 1; row <= used.Rows.Count; row++) {
                var texts = Enumerable.Range(1, used.Columns.Count).Select(column => ((Excel.Range)used[row, column]).Text);
                Console.WriteLine(string.Join(" | ", texts));
            }
            var merged = Enumerable.Range(1, used.Rows.Count).SelectMany(row => Enumerable.Range(1, used.Columns.Count)
                .Select(column => (Excel.Range)used[row, column]))
                .Where(cell => true.Equals(cell.MergeCells)).Select(cell => cell.MergeArea.get_Address(false, false)).Distinct();
            Console.WriteLine("Merged areas: " + string.Join(", ", merged));
            module.Disconnect();
        }
    }
}
