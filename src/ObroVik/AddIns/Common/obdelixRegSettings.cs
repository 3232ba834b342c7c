/*
 * Typed registry access under HKCU. Every read goes through Get and every write through Set.
 * Booleans are stored as DWORD 1 or 0, ints as DWORD, and strings and string arrays as String and
 * MultiString.
 */
using Microsoft.Win32;

namespace ObroVik.AddIns.Common {
    /// <summary>
    /// Options under HKCU; a get returns the default when the value is missing or of another kind.
    /// </summary>
    public static class obdelixRegSettings {
        /// <summary>
        /// Builds the key under the fixed root: the product alone, or product\sub when sub is
        /// non-empty.
        /// </summary>
        public static string GetOptionsRegistryKey(string product, string sub) {
            return "Software\\Ixnenex\\" + product + (string.IsNullOrEmpty(sub) ? string.Empty : "\\" + sub);
        }

        static T Get<T>(string key, string name, T defaultValue) {
            using (RegistryKey regKey = Registry.CurrentUser.OpenSubKey(key)) {
                object value = regKey == null ? null : regKey.GetValue(name);
                // A DWORD reads as int and a MultiString as string[]. Any other kind yields the
                // default, for example a QWORD read by RegGetIntValue.
                return value is T ? (T)value : defaultValue;
            }
        }

        static void Set(string key, string name, object value, RegistryValueKind kind) {
            // CreateSubKey opens the key, or creates any missing part of its path.
            using (RegistryKey regKey = Registry.CurrentUser.CreateSubKey(key)) {
                regKey.SetValue(name, value, kind);
            }
        }

        public static bool RegGetBoolValue(string key, string name, bool defaultValue) {
            // Any nonzero DWORD counts as true, for example 5. A string "1" is not an int, so the
            // default is returned.
            return Get(key, name, defaultValue ? 1 : 0) != 0;
        }

        public static void RegSetBoolValue(string key, string name, bool value) {
            Set(key, name, value ? 1 : 0, RegistryValueKind.DWord);
        }

        public static int RegGetIntValue(string key, string name, int defaultValue) {
            return Get(key, name, defaultValue);
        }

        public static void RegSetIntValue(string key, string name, int value) {
            Set(key, name, value, RegistryValueKind.DWord);
        }

        public static string RegGetStringValue(string key, string name, string defaultValue) {
            return Get(key, name, defaultValue);
        }

        public static void RegSetStringValue(string key, string name, string value) {
            Set(key, name, value, RegistryValueKind.String);
        }

        public static string[] RegGetStringsValue(string key, string name, string[] defaultValue) {
            return Get(key, name, defaultValue);
        }

        public static void RegSetStringsValue(string key, string name, string[] value) {
            Set(key, name, value, RegistryValueKind.MultiString);
        }
    }
}
