namespace ObroVik.AddIns.Templates.Localization {
    /// <summary>
    ///   Strongly-typed access to the library's messages (messages.resx); public because the add-in reads them.
    /// </summary>
    public class messages {
        static global::System.Resources.ResourceManager resourceMan;

        internal messages() {
        }

        static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("ObroVik.AddIns.Templates.Localization.messages", typeof(messages).Assembly);
                }
                return resourceMan;
            }
        }

        public static string NotSupportVersionFormat { get { return ResourceManager.GetString("NotSupportVersionFormat"); } }
        public static string ProtectedSheet { get { return ResourceManager.GetString("ProtectedSheet"); } }
        public static string ProtectedSheetExcel2000 { get { return ResourceManager.GetString("ProtectedSheetExcel2000"); } }
        public static string WarningSelectValidRange { get { return ResourceManager.GetString("WarningSelectValidRange"); } }
        public static string WarningSingleCell { get { return ResourceManager.GetString("WarningSingleCell"); } }
        public static string ErrorSelectedRange { get { return ResourceManager.GetString("ErrorSelectedRange"); } }
        public static string TrialExpired { get { return ResourceManager.GetString("TrialExpired"); } }
        public static string WarningAddInStopped { get { return ResourceManager.GetString("WarningAddInStopped"); } }
        public static string LicenceNotice { get { return ResourceManager.GetString("LicenceNotice"); } }
        public static string BackupFailed { get { return ResourceManager.GetString("BackupFailed"); } }
        public static string CellEditMode { get { return ResourceManager.GetString("CellEditMode"); } }
        public static string NoWorkbook { get { return ResourceManager.GetString("NoWorkbook"); } }
        public static string SeveralWindows { get { return ResourceManager.GetString("SeveralWindows"); } }
        public static string SharedWorkbook { get { return ResourceManager.GetString("SharedWorkbook"); } }
        public static string MergedCellsQuestion { get { return ResourceManager.GetString("MergedCellsQuestion"); } }
        public static string ProtectedWorkbook { get { return ResourceManager.GetString("ProtectedWorkbook"); } }
        public static string WorkbookFinal { get { return ResourceManager.GetString("WorkbookFinal"); } }
        public static string ButtonOK { get { return ResourceManager.GetString("ButtonOK"); } }
        public static string ButtonCancel { get { return ResourceManager.GetString("ButtonCancel"); } }
    }
}
