using System.Collections.Generic;

namespace ObroVik.AddIns.Common {
    /// <summary>
    /// Passes the enabled state that Excel's sheet and window events decide to every module added.
    /// </summary>
    public static class EnableButtonsManager {
        static List<IModule> modules = new List<IModule>();

        public static void InitializeManager(IMainModule module) {
            // Each handler keeps its own list, so a module initialized earlier is not called by a later one.
            List<IModule> list = modules = new List<IModule>();
            ExcelButtonEnabledStateHandler handler = new ExcelButtonEnabledStateHandler(module.GetEvents());
            handler.EnabledChanged += (sender, enabled) => list.ForEach(m => m.EnableButtons(enabled));
        }

        public static void Add(IModule module) {
            modules.Add(module);
        }
    }
}
