namespace ObroVik.AddIns.Common {
    // Nothing logs in this product; the add-in only creates the logger.
    public class Logger {
        public Logger(string product, string version, bool isCollection, bool enabled) {
        }
    }
}
