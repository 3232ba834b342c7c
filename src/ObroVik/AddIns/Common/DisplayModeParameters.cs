/*
 * Holds an options key; the static Instance is a shared, settable slot.
 */
namespace ObroVik.AddIns.Common {
    public class DisplayModeParameters {
        public DisplayModeParameters(string optionsKey) {
            OptionsKey = optionsKey;
        }

        public string OptionsKey { get; }
        public static DisplayModeParameters Instance { get; set; }
    }
}
