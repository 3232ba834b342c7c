/*
 * Backup modes; CheckBoxBackup reports Manual unless workbook auto backup is enabled.
 */
namespace ObroVik.AddIns.ObdelixControls {
    public enum AutoBackupActions { Manual, Auto }
}
