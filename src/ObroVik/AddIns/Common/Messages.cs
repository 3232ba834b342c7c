/*
 * Modal message boxes built on MessageForm. The warning, information and question helpers all go
 * through Show, which builds the form, shows it modally and disposes it. Only a question gets a
 * Cancel button. The form sizes itself from the measured text, then places the icon, the label and
 * the right-aligned buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.AddIns.Templates.Localization;

namespace ObroVik.AddIns.Common {
    public static class Messages {
        public static void ShowWarning(Icon icon, string text, string title) {
            Show(null, icon, text, title, false);
        }

        public static void ShowWarning(IWin32Window owner, Icon icon, string text, string title) {
            Show(owner, icon, text, title, false);
        }

        public static void ShowInformation(Icon icon, string text, string title) {
            Show(null, icon, text, title, false);
        }

        /// <summary>
        /// Returns OK, or Cancel when the user declined or closed the dialog.
        /// </summary>
        public static DialogResult ShowQuestion(Icon icon, string text, string title) {
            return Show(null, icon, text, title, true);
        }

        /// <summary>
        /// Any result other than OK, including closing the window, comes back as Cancel.
        /// </summary>
        static DialogResult Show(IWin32Window owner, Icon icon, string text, string title, bool question) {
            using (MessageForm form = new MessageForm(icon, text, title, question)) {
                return form.ShowDialog(owner) == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
            }
        }
    }

    /// <summary>
    /// The dialog behind Messages: the icon, the text, OK and (for a question) Cancel.
    /// </summary>
    internal class MessageForm : Form {
        internal MessageForm(Icon icon, string text, string title, bool question) {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // Text wraps at 400 pixels wide, and 8 by 4 pixels of padding are added to the
            // measured size.
            Size textSize = TextRenderer.MeasureText(text, Font, new Size(400, 0), TextFormatFlags.WordBreak) + new Size(8, 4);
            // 68 is the label's left edge (56) plus a 12-pixel margin, and 186 and 99 fit two or
            // one 75-wide buttons. The height adds 63 for the button row, so text 20 high gives
            // max(32, 20) + 63 = 95.
            ClientSize = new Size(Math.Max(68 + textSize.Width, question ? 186 : 99), Math.Max(32, textSize.Height) + 63);
            Controls.Add(new PictureBox { Image = icon?.ToBitmap(), SizeMode = PictureBoxSizeMode.Zoom, Bounds = new Rectangle(12, 12, 32, 32) });
            // With UseMnemonic off, ampersands show literally.
            Controls.Add(new Label { Text = text, UseMnemonic = false, Bounds = new Rectangle(new Point(56, 12), textSize) });
            AcceptButton = AddButton(messages.ButtonOK, DialogResult.OK, question ? 2 : 1);
            // With a single button, Esc also maps to OK, so a warning closed with Esc returns OK.
            CancelButton = question ? AddButton(messages.ButtonCancel, DialogResult.Cancel, 1) : AcceptButton;
        }

        /// <summary>
        /// Places the button fromRight slots from the right edge at 87-pixel spacing. In a 186-wide
        /// question, OK sits at 12 and Cancel at 99, which leaves 12-pixel margins. The top is 35
        /// above the bottom, so 60 when the height is 95.
        /// </summary>
        Button AddButton(string text, DialogResult result, int fromRight) {
            Button button = new Button { Text = text, DialogResult = result, Size = new Size(75, 23) };
            button.Location = new Point(ClientSize.Width - 87 * fromRight, ClientSize.Height - 35);
            Controls.Add(button);
            return button;
        }
    }
}
