/*
 * Checkbox subclasses. The backup box sizes itself to its text and reports its stored action only
 * while EnableWorkbookAutoBackup is true, otherwise Manual.
 */
namespace ObroVik.AddIns.ObdelixControls {
    public class CheckBox : System.Windows.Forms.CheckBox {
        public bool UseDefaultStyle { get; set; }
    }

    public class CheckBoxBackup : CheckBox {
        AutoBackupActions action;

        public CheckBoxBackup() {
            AutoSize = true;
        }

        public bool EnableWorkbookAutoBackup { get; set; }

        public AutoBackupActions Action {
            get { return EnableWorkbookAutoBackup ? action : AutoBackupActions.Manual; }
            set { action = value; }
        }
    }
}
