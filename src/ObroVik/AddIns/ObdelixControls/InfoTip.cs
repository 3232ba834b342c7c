/*
 * Draws a round question-mark sign and shows a picture in a drop-down while the mouse is over the
 * sign or over the control set in BindControl. The picture comes from SuperTipImageSprite, chosen
 * by screen DPI, or from SuperTipImage when no sprite set is given. The popup is created on the
 * first hover, reused afterwards and closed on leave. Entering while it is open doesn't move it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.AddIns.Styles;

namespace ObroVik.AddIns.ObdelixControls {
    // A "?" sign; hovering it or its bound control shows the tip picture in a popup.
    public class InfoTip : Control {
        Control bindControl;
        ToolStripDropDown popup;

        public InfoTip() {
            // User painting over a transparent back colour lets the round sign sit on any parent
            // background.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            BackColor = Color.Transparent;
        }

        public InfoTipType InfoTipType { get; set; }
        public bool ShowTopLeft { get; set; }
        public Image SuperTipImage { get; set; }
        public SpriteSet SuperTipImageSprite { get; set; }

        public Control BindControl {
            get { return bindControl; }
            set {
                // Handlers are taken off the old control before the new one is hooked, so a
                // replaced control stops opening the popup; null just unbinds.
                if (bindControl != null) {
                    bindControl.MouseEnter -= onEnter;
                    bindControl.MouseLeave -= onLeave;
                }
                bindControl = value;
                if (value != null) {
                    value.MouseEnter += onEnter;
                    value.MouseLeave += onLeave;
                }
            }
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            onEnter(this, e);
        }

        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            onLeave(this, e);
        }

        protected override void OnPaint(PaintEventArgs e) {
            // The circle diameter comes from the shorter side, one pixel less so the edge isn't
            // clipped. For example, 16x20 gives d 15 and a 7.5 px glyph.
            int d = Math.Min(Width, Height) - 1;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            e.Graphics.FillEllipse(SystemBrushes.Highlight, 0, 0, d, d);
            using (Font f = new Font(Font.FontFamily, d * 0.5f, FontStyle.Bold, GraphicsUnit.Pixel)) {
                TextRenderer.DrawText(e.Graphics, Templates.Localization.ui.InfoTipMark, f, new Rectangle(0, 0, d + 1, d + 1),
                    SystemColors.HighlightText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
            }
        }

        Image currentImage() {
            SpriteSet s = SuperTipImageSprite;
            // A sprite set takes precedence over the single image.
            if (s == null) {
                return SuperTipImage;
            }
            float dpi;
            using (Graphics g = CreateGraphics()) {
                dpi = g.DpiX;
            }
            // The thresholds are 200 % and 150 % of 96 dpi. For example, 120 dpi falls to
            // Sprite100 and 168 dpi to Sprite150.
            return dpi >= 192 ? s.Sprite200 : dpi >= 144 ? s.Sprite150 : s.Sprite100;
        }

        void onEnter(object sender, EventArgs e) {
            Image image = currentImage();
            // Nothing is shown without an image. An already open popup stays where it is, as when
            // the mouse moves from the sign onto its bound control.
            if (image == null || popup != null && popup.Visible) {
                return;
            }
            if (popup == null) {
                // AutoClose is off, so the popup stays open until onLeave closes it.
                popup = new ToolStripDropDown { AutoClose = false, Padding = new Padding(1) };
                popup.Items.Add(new ToolStripLabel { DisplayStyle = ToolStripItemDisplayStyle.Image, ImageScaling = ToolStripItemImageScaling.None, Margin = Padding.Empty });
            }
            popup.Items[0].Image = image;
            // With ShowTopLeft, the image's bottom-right corner sits at the sign's top-left;
            // otherwise its top-left sits at the sign's bottom-right. For example, a 200x100 image
            // on a 16x16 sign goes to (-200,-100) or to (16,16) in control coordinates.
            Point p = PointToScreen(new Point(ShowTopLeft ? -image.Width : Width, ShowTopLeft ? -image.Height : Height));
            popup.Show(p);
        }

        void onLeave(object sender, EventArgs e) {
            if (popup != null) {
                popup.Close();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && popup != null) {
                // The popup has no parent control, so it is freed here.
                popup.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
