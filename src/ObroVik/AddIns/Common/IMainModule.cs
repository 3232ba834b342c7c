/*
 * Main-module contract: exposes Excel application events and the add-in module instance.
 */
using ObroVik.MSO;

namespace ObroVik.AddIns.Common {
    public interface IMainModule {
        OBDELIXExcelAppEvents GetEvents();
        OBDELIXAddinModule Instance { get; }
    }
}
