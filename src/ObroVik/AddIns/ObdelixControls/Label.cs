/*
 * A WinForms label that can draw itself in bold. With LabelType BoldStyle, the Font getter returns
 * a bold copy of the base font, cached until the base font object changes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.AddIns.ObdelixControls {
    public class Label : System.Windows.Forms.Label {
        LabelType labelType;
        Font baseFont, boldFont;

        public AutoSizeMode AutoSizeMode { get; set; }

        public LabelType LabelType {
            get { return labelType; }
            // Raising FontChanged makes the label re-measure and repaint with the new font.
            set { labelType = value; OnFontChanged(System.EventArgs.Empty); }
        }

        // The bold font follows the label's own or inherited font.
        public override Font Font {
            get {
                Font f = base.Font;
                if (labelType != LabelType.BoldStyle || f.Bold) {
                    return f;
                }
                if (baseFont != f) {
                    baseFont = f;
                    boldFont = new Font(f, f.Style | FontStyle.Bold);
                }
                return boldFont;
            }
            set { base.Font = value; }
        }
    }
}
