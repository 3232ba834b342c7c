/*
 * Licence checks built on ObdelixThreadInfo. One decides whether a command may run and warns when
 * it may not. The other shows a notice for a copy that is not activated, either as a dialog or
 * inside the bottom panel of the active form. The info object is disposed before any dialog opens.
 */
using System;
using System.Windows.Forms;
using ObroVik.AddIns.Templates;
using ObroVik.AddIns.Templates.Localization;
using ObroVik.NativeMethods;

namespace ObroVik.AddIns.Common {
    public class ObdelixThreadInfoCheck {
        public enum DialogueMode { ShowAlways, ShowNagInForm }

        public ObdelixThreadInfoCheck(bool isCollection) {
        }

        /// <summary>
        /// True when the copy is activated or trial days remain; otherwise shows the trial-expired warning.
        /// </summary>
        public bool Execute(ObdelixThreadInfoProperties properties, global::AddIns.Templates.Statistic.Statistic statistic) {
            using (ObdelixThreadInfo info = new ObdelixThreadInfo(properties)) {
                // A copy that is not activated and has 0 or fewer trial days falls through to the
                // warning and false.
                if (info.ActivatedVersion || info.TrialDays > 0) {
                    return true;
                }
            }
            Messages.ShowWarning(properties.Icon, messages.TrialExpired + Environment.NewLine + properties.Strings.GetString("ProductBuyPage"),
                properties.Strings.GetString("ProductNameShort"));
            return false;
        }

        /// <summary>
        /// Shows the licence notice when the copy is not activated: as a dialog, or in the bottom panel of the open dialog.
        /// </summary>
        public void Execute(ObdelixThreadInfoProperties properties, DialogueMode mode, DisplayModeParameters displayParameters, bool b) {
            string title = properties.Strings.GetString("ProductNameShort");
            string text;
            using (ObdelixThreadInfo info = new ObdelixThreadInfo(properties)) {
                if (info.ActivatedVersion) {
                    return;
                }
                // The notice format receives the short product name as {0} and the remaining trial
                // days as {1}.
                text = string.Format(messages.LicenceNotice, title, info.TrialDays) + Environment.NewLine + properties.Strings.GetString("ProductBuyPage");
            }
            if (mode == DialogueMode.ShowAlways) {
                Messages.ShowInformation(properties.Icon, text, title);
                return;
            }
            // Control.FromHandle gives null when the active window is not a WinForms control of
            // this process, and then no notice appears. The same happens when the form has no
            // BottomPanel.
            Control form = Control.FromHandle(WinAPI.GetActiveWindow());
            BottomPanel panel = form == null ? null : FindBottomPanel(form);
            if (panel != null) {
                panel.ShowNag(text);
            }
        }

        /// <summary>
        /// Searches depth-first in Controls order: each child is tested, then its subtree is
        /// searched, before the next sibling. The first match wins.
        /// </summary>
        static BottomPanel FindBottomPanel(Control parent) {
            foreach (Control control in parent.Controls) {
                BottomPanel panel = control as BottomPanel ?? FindBottomPanel(control);
                if (panel != null) {
                    return panel;
                }
            }
            return null;
        }
    }
}
