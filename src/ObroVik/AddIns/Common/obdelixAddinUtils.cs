using System.Globalization;

namespace ObroVik.AddIns.Common {
    public static class obdelixAddinUtils {
        /// <summary>
        /// Follows the thread's current UI culture and is read fresh on every call.
        /// </summary>
        public static CultureInfo AddinCulture {
            get { return CultureInfo.CurrentUICulture; }
        }
    }
}
