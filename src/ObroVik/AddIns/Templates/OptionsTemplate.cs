/*
 * Builds a dialog body from a filling options panel and a BottomPanel, and turns OK and Cancel
 * clicks into ObdelixOkClick and ObdelixCancelClick. When the control is hosted in a FloatingForm,
 * the clicks also record the form's DialogResult, and OK closes the form after its subscribers
 * have run. The button properties here pass through to the BottomPanel's buttons.
 */
using System;
using System.Windows.Forms;
using ObroVik.AddIns.Common;

namespace ObroVik.AddIns.Templates {
    // A dialog body: InnerPanel for the options, BottomPanel with Help, OK and Cancel.
    public class OptionsTemplate : UserControl {
        readonly ObdelixControls.Panel innerPanel = new ObdelixControls.Panel { Dock = DockStyle.Fill };
        readonly BottomPanel bottomPanel = new BottomPanel { Dock = DockStyle.Bottom };

        public delegate void ClickEventHandler(object sender, EventArgs e);
        public event ClickEventHandler ObdelixOkClick;
        public event ClickEventHandler ObdelixCancelClick;

        public OptionsTemplate() {
            // innerPanel goes first, so bottomPanel, which comes later in the collection, is
            // docked first and the fill panel gets the rest.
            Controls.Add(innerPanel);
            Controls.Add(bottomPanel);
            ButtonOK.Click += onOkClick;
            ButtonCancel.Click += onCancelClick;
        }

        public ObdelixControls.Panel InnerPanel { get { return innerPanel; } }
        public BottomPanel BottomPanel { get { return bottomPanel; } }
        public Button ButtonOK { get { return bottomPanel.ButtonOK; } }
        public Button ButtonCancel { get { return bottomPanel.ButtonCancel; } }
        public ObdelixThreadInfoProperties ThreadInfoProperties { get; set; }
        public bool ShowAboutButton { get; set; }
        public bool ShowActivateButton { get; set; }
        public bool ShowBarMenu { get; set; }
        public bool ShowLogoButton { get; set; }
        public bool ShowNoticeButton { get; set; }
        public bool ShowOptionsButton { get; set; }
        public bool ShowSupportButton { get; set; }

        public bool EnableOkButton {
            get { return ButtonOK.Enabled; }
            set { ButtonOK.Enabled = value; }
        }

        public string TextOkButton {
            get { return ButtonOK.Text; }
            set { ButtonOK.Text = value; }
        }

        public bool ShowCancelButton {
            get { return bottomPanel.ShowCancelButton; }
            set { bottomPanel.ShowCancelButton = value; }
        }

        public bool ShowHelpButton {
            get { return bottomPanel.ShowHelpButton; }
            set { bottomPanel.ShowHelpButton = value; }
        }

        void onOkClick(object sender, EventArgs e) {
            FloatingForm form = FindForm() as FloatingForm;
            if (form != null) {
                // Set before the event fires. A subscriber that changes the result, or closes the
                // form itself, stops the automatic close below.
                form.DialogResult = DialogResult.OK;
            }
            if (ObdelixOkClick != null) {
                ObdelixOkClick(this, e);
            }
            // Closes only if the result is still OK and the form hasn't already been closed or
            // disposed during the event.
            if (form != null && form.DialogResult == DialogResult.OK && !form.IsClosing && !form.IsDisposed) {
                form.Close();
            }
        }

        void onCancelClick(object sender, EventArgs e) {
            FloatingForm form = FindForm() as FloatingForm;
            if (form != null) {
                // Cancel only records the result and raises the event; closing is left to
                // subscribers or the form.
                form.DialogResult = DialogResult.Cancel;
            }
            if (ObdelixCancelClick != null) {
                ObdelixCancelClick(this, e);
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            // F1 counts only when ShowF1Button is on; returning true keeps the key from going on
            // to other handlers.
            if (keyData == Keys.F1 && bottomPanel.ShowF1Button) {
                bottomPanel.RaiseHelpClick();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
