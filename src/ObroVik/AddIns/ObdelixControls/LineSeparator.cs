/*
 * Draws a single ControlDark line across the control's full width along its top row.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.AddIns.ObdelixControls {
    public class LineSeparator : Control {
        public bool UseDefaultStyle { get; set; }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, 0, Width, 0);
        }
    }
}
