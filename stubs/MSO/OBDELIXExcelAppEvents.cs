// Stand-in for the Office add-in framework (ObroVik.MSO): Excel's application events re-raised for the add-in.
using System;
using System.ComponentModel;
using Microsoft.Office.Interop.Excel;

namespace ObroVik.MSO {
    public class OBDELIXExcelAppEvents : Component {
        Action detach;

        public OBDELIXExcelAppEvents(IContainer container) { container.Add(this); }

        public event OBDELIXHostActiveObject_EventHandler WorkbookActivate, SheetActivate, SheetDeactivate;
        public event OBDELIXHostWindow_EventHandler WindowActivate, WindowDeactivate, WindowResize;

        internal void Attach(Application app) {
            AppEvents_WorkbookActivateEventHandler wa = wb => WorkbookActivate?.Invoke(this, wb);
            AppEvents_SheetActivateEventHandler sa = sh => SheetActivate?.Invoke(this, sh);
            AppEvents_SheetDeactivateEventHandler sd = sh => SheetDeactivate?.Invoke(this, sh);
            AppEvents_WindowActivateEventHandler na = (wb, w) => WindowActivate?.Invoke(this, wb, w);
            AppEvents_WindowDeactivateEventHandler nd = (wb, w) => WindowDeactivate?.Invoke(this, wb, w);
            AppEvents_WindowResizeEventHandler nr = (wb, w) => WindowResize?.Invoke(this, wb, w);
            app.WorkbookActivate += wa;
            app.SheetActivate += sa;
            app.SheetDeactivate += sd;
            app.WindowActivate += na;
            app.WindowDeactivate += nd;
            app.WindowResize += nr;
            detach = () => {
                app.WorkbookActivate -= wa;
                app.SheetActivate -= sa;
                app.SheetDeactivate -= sd;
                app.WindowActivate -= na;
                app.WindowDeactivate -= nd;
                app.WindowResize -= nr;
            };
        }

        internal void Detach() {
            detach?.Invoke();
            detach = null;
        }
    }
}
