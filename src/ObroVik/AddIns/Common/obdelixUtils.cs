using System.Runtime.InteropServices;

namespace ObroVik.AddIns.Common {
    public static class obdelixUtils {
        /// <summary>
        /// Releases a COM object; null and plain .NET objects are ignored.
        /// </summary>
        public static void ReleaseComObject(object o) {
            if (o != null && Marshal.IsComObject(o)) {
                Marshal.ReleaseComObject(o);
            }
        }
    }
}
