// Stand-in for the product's licence COM component (ObdelixMCWThread): never activated, no trial days, unless a test says otherwise.
namespace ObdelixMCWThread {
    public class CoObdelixMCWThreadClass {
        static bool activated;
        static int trialDays;

        public bool Property4 => activated;
        public int Property7 => trialDays;

        public static void SetLicenceStateForTests(bool activated, int trialDays) {
            CoObdelixMCWThreadClass.activated = activated;
            CoObdelixMCWThreadClass.trialDays = trialDays;
        }
    }
}
