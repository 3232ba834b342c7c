using System;
using System.Windows.Forms;

namespace ObroVik.NativeMethods {
    public static class WinAPI {
        /// <summary>
        /// The active form's handle; without a window manager Form.ActiveForm is null, so then the
        /// last visible open form is taken.
        /// </summary>
        public static IntPtr GetActiveWindow() {
            Form form = Form.ActiveForm;
            for (int i = Application.OpenForms.Count - 1; form == null && i >= 0; i--) {
                if (Application.OpenForms[i].Visible) {
                    form = Application.OpenForms[i];
                }
            }
            return form == null ? IntPtr.Zero : form.Handle;
        }
    }
}
