/*
 * Lays out a grey strip holding three buttons and a hidden notice label. The positions are
 * computed in OnLayout from the client size, so the panel can be docked and resized. ShowNag
 * reveals the label and grows both the panel and its form by the label height. Help clicks, and F1
 * when OptionsTemplate forwards it, reach subscribers through ObdelixHelpClick. Most Show* flags
 * are plain stored settings; ShowHelpButton and ShowCancelButton act on the buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.Templates.Localization;

namespace ObroVik.AddIns.Templates {
    // The strip under a dialog: Help on the left, OK/Cancel on the right, the licence notice above them.
    public class BottomPanel : UserControl {
        internal readonly Button ButtonHelp = new Button { Text = ui.ButtonHelp };
        internal readonly Button ButtonOK = new Button { Text = ui.ButtonOK };
        internal readonly Button ButtonCancel = new Button { Text = ui.ButtonCancel };
        /// <summary>
        /// UseMnemonic is off so that an ampersand in the notice is shown as typed.
        /// </summary>
        readonly System.Windows.Forms.Label nag = new System.Windows.Forms.Label { Visible = false, UseMnemonic = false };
        bool showCancel = true, showHelp = true;
        int nagHeight;

        public delegate void ClickEventHandler(object sender, EventArgs e);
        public event ClickEventHandler ObdelixHelpClick;

        public BottomPanel() {
            foreach (Button b in new[] { ButtonHelp, ButtonOK, ButtonCancel }) {
                // AutoSize with a minimum keeps short captions at 80x25 and lets long localized
                // ones widen their button; OnLayout reads the actual widths.
                b.MinimumSize = new Size(80, 25);
                b.AutoSize = true;
                b.UseVisualStyleBackColor = true;
                Controls.Add(b);
            }
            Controls.Add(nag);
            ButtonHelp.Click += (s, e) => RaiseHelpClick();
            BackColor = Color.FromArgb(240, 240, 240);
            Size = new Size(374, 51);
        }

        public int AdditionalLeftIndent { get; set; }
        public bool AutoCheckThreatInfo { get; set; }
        public bool NeverShowActivateButton { get; set; }
        public bool ShowAboutButton { get; set; }
        public bool ShowActivateButton { get; set; }
        public bool ShowBarMenu { get; set; }
        public bool ShowCollectionHelp { get; set; }
        public bool ShowF1Button { get; set; }
        public bool ShowHomeButton { get; set; }
        public bool ShowLogoButton { get; set; }
        public bool ShowNoticeButton { get; set; }
        public bool ShowOptionsButton { get; set; }
        public bool ShowSupportButton { get; set; }
        public ObdelixThreadInfoProperties ThreadInfoProperties { get; set; }

        public bool ShowHelpButton {
            get { return showHelp; }
            set { showHelp = value; ButtonHelp.Visible = value; }
        }

        internal bool ShowCancelButton {
            get { return showCancel; }
            // Layout is redone because OK moves to the right edge when Cancel is hidden.
            set { showCancel = value; ButtonCancel.Visible = value; PerformLayout(); }
        }

        internal void RaiseHelpClick() {
            if (ObdelixHelpClick != null) {
                ObdelixHelpClick(this, EventArgs.Empty);
            }
        }

        // Shows the licence notice above the buttons; the panel and its form grow to fit it.
        public void ShowNag(string text) {
            nag.Text = text;
            // The text is measured at the label's width with word wrap, plus 8 px. grow is the
            // change from the last height, so repeated calls adjust rather than stack; heights of
            // 40 then 24 give +40 then -16.
            int h = TextRenderer.MeasureText(text, Font, new Size(ClientSize.Width - 24, 0), TextFormatFlags.WordBreak).Height + 8;
            int grow = h - nagHeight;
            nagHeight = h;
            nag.Visible = true;
            Height += grow;
            Form form = FindForm();
            if (form != null) {
                form.Height += grow;
            }
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e) {
            base.OnLayout(e);
            // Buttons sit 13 px above the bottom. OK and Cancel are placed right to left, starting
            // 12 px inside the right edge. For example, with width 374 and 80 px buttons, Cancel
            // lands at x 282 and OK at 196, 6 px apart.
            int y = ClientSize.Height - 13 - ButtonOK.Height, x = ClientSize.Width - 12;
            nag.SetBounds(12, 6, ClientSize.Width - 24, nagHeight);
            ButtonHelp.Location = new Point(12, y);
            if (showCancel) {
                x -= ButtonCancel.Width + 6;
                ButtonCancel.Location = new Point(x + 6, y);
            }
            ButtonOK.Location = new Point(x - ButtonOK.Width, y);
        }
    }
}
