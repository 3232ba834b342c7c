/*
 * A base dialog form that keeps its own DialogResult, scales itself once at load for non-96 DPI,
 * and shows modally near an owner given by window handle. OptionsTemplate writes the result and
 * reads IsClosing. ShowDialogEx returns the result when the modal loop ends, and closing without a
 * result counts as Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.AddIns.Templates {
    public class FloatingForm : Form {
        public class SelectionManagerOptions {
            public bool Enabled { get; set; }
        }

        readonly SelectionManagerOptions selectionManager = new SelectionManagerOptions();

        public SelectionManagerOptions SelectionManager { get { return selectionManager; } }
        public bool EnableDock { get; set; }
        public bool Flat { get; set; }

        // Held here: Mono closes a modal form as soon as Form.DialogResult is set.
        public new DialogResult DialogResult { get; set; }

        internal bool IsClosing { get; private set; }

        protected override void OnLoad(EventArgs e) {
            // The Cancel button's own result is cleared, so clicking it doesn't close the form
            // through the base DialogResult.
            Button cancel = CancelButton as Button;
            if (cancel != null) {
                cancel.DialogResult = DialogResult.None;
            }
            int dpi;
            using (Graphics g = CreateGraphics()) {
                dpi = (int)g.DpiX;
            }
            // Subclasses scale in OnDPIChanged before Load handlers run; for example, 144 dpi
            // gives a factor of 1.5.
            if (dpi != 96) {
                OnDPIChanged(dpi, dpi / 96f);
            }
            base.OnLoad(e);
        }

        protected virtual void OnDPIChanged(int dpi, float dpiFactor) {
        }

        /// <summary>
        /// Control.Scale carries the scaling on into each child's children. At factor 1.5, a 374x50
        /// client area becomes 561x75.
        /// </summary>
        protected void ResetDPI(int dpi, float dpiFactor, bool scaleControls, bool scaleFont) {
            if (scaleFont) {
                Font = new Font(Font.FontFamily, Font.Size * dpiFactor, Font.Style, Font.Unit);
            }
            if (scaleControls) {
                foreach (Control c in Controls) {
                    c.Scale(new SizeF(dpiFactor, dpiFactor));
                }
                ClientSize = Size.Round(new SizeF(ClientSize.Width * dpiFactor, ClientSize.Height * dpiFactor));
            }
        }

        public DialogResult ShowDialogEx(IntPtr ownerHandle, bool center) {
            // Control.FromHandle returns null for a window that isn't a WinForms control in this
            // process, so such an owner is ignored and the form centres on the screen.
            Control owner = ownerHandle == IntPtr.Zero ? null : Control.FromHandle(ownerHandle);
            // A form placed where it was last closed keeps its place; one never placed is centred.
            if (!Location.IsEmpty) {
                StartPosition = FormStartPosition.Manual;
            } else if (center) {
                StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen;
            }
            IsClosing = false;
            if (owner != null) {
                ShowDialog(owner);
            } else {
                ShowDialog();
            }
            return DialogResult;
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            // A close with no result set, as from the title-bar button, reports Cancel.
            if (DialogResult == DialogResult.None) {
                DialogResult = DialogResult.Cancel;
            }
            base.OnFormClosing(e);
            // Set after the base handlers run, so a handler that cancels the close leaves
            // IsClosing false.
            IsClosing = !e.Cancel;
        }
    }
}
