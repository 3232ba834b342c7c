/*
 * Keeps per-add-in counters as registry integers under one fixed key. Increase reads the current
 * count, 0 when absent, adds one and writes it back; MCW with RunAddIn updates the value
 * MCW.RunAddIn.
 */
using ObroVik.AddIns.Common;

namespace AddIns.Templates.Statistic {
    public enum Addin { MCW }
    public enum IncreaseType { RunAddIn, MergeWasStarted }

    /// <summary>
    /// Counts add-in runs in the registry, one value "addin.type" each.
    /// </summary>
    public class Statistic {
        const string Key = "Software\\Ixnenex\\Statistic";
        static readonly Statistic instance = new Statistic();

        Statistic() {
        }

        public static Statistic GetInstance() {
            return instance;
        }

        public static void Increase(Addin addin, IncreaseType type) {
            string name = addin + "." + type;
            obdelixRegSettings.RegSetIntValue(Key, name, obdelixRegSettings.RegGetIntValue(Key, name, 0) + 1);
        }
    }
}
