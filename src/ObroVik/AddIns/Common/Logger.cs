namespace ObroVik.AddIns.Common {
    public class Logger {
        public Logger(string product, string version, bool isCollection, bool enabled) {
            Product = product;
            Version = version;
            IsCollection = isCollection;
            Enabled = enabled;
        }

        public string Product { get; }
        public string Version { get; }
        public bool IsCollection { get; }
        public bool Enabled { get; }
    }
}
