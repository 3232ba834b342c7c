/*
 * Runs work synchronously while a shared top-most window shows a progress bar and a Cancel button.
 * The work gets a ProgressValueArgs: it sets MaxValue, calls UpdatePosition once per step, and
 * must poll Cancel itself, because the button only raises that flag. The window is created once,
 * hidden after each run and freed by DisposeWindow.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ObroVik.AddIns.Templates.Localization;

namespace ObroVik.AddIns.Templates {
    public class ProgressValueArgs {
        readonly ProgressBar bar;
        readonly Stopwatch clock = Stopwatch.StartNew();
        int position;

        internal ProgressValueArgs(Form window, ProgressBar bar) {
            ProgressFormWindow = window;
            this.bar = bar;
        }

        public bool Cancel { get; set; }
        public int MaxValue { get; set; }
        public IWin32Window ProgressFormWindow { get; private set; }

        // Advances the bar; every 50 ms it shows the position and pumps messages so Cancel can be clicked.
        public void UpdatePosition() {
            position++;
            // position counts every call, but the bar is touched only after 50 ms have passed
            // since the last update or since the args were created. Without a bar, the call only
            // counts.
            if (bar == null || clock.ElapsedMilliseconds < 50) {
                return;
            }
            clock.Restart();
            // A MaxValue of 0 still gives a valid range of 1, and an overshooting position is
            // clamped; 12 of 10 shows as 10.
            bar.Maximum = Math.Max(MaxValue, 1);
            bar.Value = Math.Min(position, bar.Maximum);
            Application.DoEvents();
        }
    }

    public static class ProgressForm {
        static Form window;
        static ProgressBar bar;
        static ProgressValueArgs current;

        // Runs the work on this thread (it touches the UI and Excel); the shared progress window shows while it runs.
        public static DialogResult DialogExecuteThread(Action<ProgressValueArgs> work, bool showProgress, IWin32Window owner, string title) {
            if (showProgress && window == null) {
                createWindow();
            }
            // current lets the Cancel button reach the running args.
            ProgressValueArgs args = current = showProgress ? new ProgressValueArgs(window, bar) : new ProgressValueArgs(null, null);
            try {
                if (showProgress) {
                    window.Text = title;
                    window.ClientSize = new Size(320, 82);
                    bar.Value = 0;
                    window.Show(owner);
                    // Pumps messages once so the window paints before the work takes over the
                    // thread.
                    Application.DoEvents();
                }
                work(args);
            } finally {
                // Cleared and hidden even when the work throws, so a late click can't reach old
                // args.
                current = null;
                if (showProgress) {
                    window.Hide();
                }
            }
            return args.Cancel ? DialogResult.Cancel : DialogResult.OK;
        }

        static void createWindow() {
            window = new Form {
                FormBorderStyle = FormBorderStyle.FixedDialog, ControlBox = false, ShowInTaskbar = false, TopMost = true,
                StartPosition = FormStartPosition.CenterScreen
            };
            bar = new ProgressBar { Bounds = new Rectangle(12, 12, 296, 20) };
            Button cancel = new Button { Text = ui.ButtonCancel, Bounds = new Rectangle(228, 45, 80, 25) };
            cancel.Click += (s, e) => { if (current != null) current.Cancel = true; };
            window.Controls.Add(bar);
            window.Controls.Add(cancel);
        }

        internal static void DisposeWindow() {
            if (window != null) {
                window.Dispose();
                window = null;
            }
        }
    }
}
