/*
 * Keeps a set of command bar controls and ribbon controls enabled only while Excel shows a
 * worksheet in a window that is not minimized. Construction subscribes to the sheet and window
 * activation, deactivation and resize events. Each handler reads the current sheet or window
 * state, decides a flag and passes it to EnableButtons. EnableButtons updates both control sets
 * and then raises EnabledChanged. Every COM object a handler fetches is released in a finally
 * block.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using System.Reflection;
using ObroVik.MSO;
using ObroVik.AddIns.XL;

namespace ObroVik.AddIns.Common {
    /// <summary>
    /// Handles OBDELIXExcelAppEvents and changes enabled state of commandbar and ribbon controls
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public sealed class ExcelButtonEnabledStateHandler {

        [System.Runtime.InteropServices.ComVisible(false)]
        public delegate void EnabledChangedEventHandler(object sender, bool enabled);
        /// <summary>
        /// Raised after both control sets are updated, on every EnableButtons call, even if the
        /// state did not change.
        /// </summary>
        public event EnabledChangedEventHandler EnabledChanged;

        IEnumerable<OBDELIXCommandBarControl> commandbarControls;
        IEnumerable<IADXRibbonComponent> ribbonControls;

        /// <summary>
        /// The fields are set before ConnectEvents so that an event raised right after subscribing
        /// finds the controls. Either collection may be null.
        /// </summary>
        public ExcelButtonEnabledStateHandler(OBDELIXExcelAppEvents excelAppEvents, IEnumerable<OBDELIXCommandBarControl> commandbarControls, IEnumerable<IADXRibbonComponent> ribbonControls) {
            this.commandbarControls = commandbarControls;
            this.ribbonControls = ribbonControls;
            ConnectEvents(excelAppEvents);
        }

        /// <summary>
        /// With no controls, the events have only one effect: the EnabledChanged notification.
        /// </summary>
        public ExcelButtonEnabledStateHandler(OBDELIXExcelAppEvents excelAppEvents) : this(excelAppEvents, null, null) {
        }

        private void ConnectEvents(OBDELIXExcelAppEvents excelAppEvents) {
            excelAppEvents.SheetActivate += new OBDELIXHostActiveObject_EventHandler(obdelixExcelEvents_SheetActivate);
            excelAppEvents.SheetDeactivate += new OBDELIXHostActiveObject_EventHandler(obdelixExcelEvents_SheetDeactivate);
            excelAppEvents.WindowActivate += new OBDELIXHostWindow_EventHandler(obdelixExcelEvents_WindowActivate);
            excelAppEvents.WindowDeactivate += new OBDELIXHostWindow_EventHandler(obdelixExcelEvents_WindowDeactivate);
            excelAppEvents.WindowResize += new OBDELIXHostWindow_EventHandler(obdelixExcelEvents_WindowResize);
        }

        public void EnableButtons(bool enabled) {
            EnableCommandbarControls(enabled);
            EnableRibbonControls(enabled);
            if (EnabledChanged != null) {
                EnabledChanged(this, enabled);
            }
        }

        private void EnableRibbonControls(bool enabled) {
            // A null collection or a null item is skipped rather than failing.
            if (ribbonControls != null) {
                foreach (var control in ribbonControls) {
                    if (control != null) {
                        control.Enabled = enabled;
                    }
                }
            }
        }

        private void EnableCommandbarControls(bool enabled) {
            if (commandbarControls != null) {
                foreach (var control in commandbarControls) {
                    if (control != null) {
                        control.Enabled = enabled;
                    }
                }
            }
        }

        /// <summary>
        /// The sheet being activated is passed in, so the result comes straight from it.
        /// </summary>
        void obdelixExcelEvents_SheetActivate(object sender, object hostObj) {
            EnableButtons(obdelixWorksheetUtils.IsWorksheet(hostObj));
        }

        void obdelixExcelEvents_SheetDeactivate(object sender, object hostObj) {
            object activeSheet = null;

            try {
                // hostObj is the sheet being left, so the application's current ActiveSheet is
                // checked instead; when there is none, the state is left unchanged.
                activeSheet = obdelixExcelUtils.Application.ActiveSheet;
                if (activeSheet != null) {
                    EnableButtons(obdelixWorksheetUtils.IsWorksheet(activeSheet));
                }
            } finally {
                obdelixUtils.ReleaseComObject(activeSheet);
            }
        }

        void obdelixExcelEvents_WindowActivate(object sender, object hostObj, object window) {
            object activeSheet = null;

            try {
                // WindowState is read late-bound with Excel's culture.
                XlWindowState windowState = (XlWindowState)window.GetType().InvokeMember(
                    "WindowState",
                    BindingFlags.GetProperty,
                    null,
                    window,
                    null,
                    obdelixExcelUtils.Application.excelCulture);
                // ActiveSheet is taken from the window being activated, not from the application.
                activeSheet = (window as Window).ActiveSheet;
                // The && short-circuits: a minimized window disables the controls without its
                // sheet being checked.
                EnableButtons(windowState != XlWindowState.xlMinimized && obdelixWorksheetUtils.IsWorksheet(activeSheet));
            } finally {
                obdelixUtils.ReleaseComObject(activeSheet);
            }
        }

        void obdelixExcelEvents_WindowDeactivate(object sender, object hostObj, object window) {
            Workbooks workbooks = null;
            Workbook activeWorkbook = null;
            try {
                activeWorkbook = obdelixExcelUtils.Application.ActiveWorkbook;
                workbooks = obdelixExcelUtils.Application.Workbooks;
                // Controls are turned off only when no workbook stays active or at most one
                // workbook is open; otherwise the current state is kept.
                if (activeWorkbook == null || workbooks.Count <= 1) {
                    EnableButtons(false);
                }
            } finally {
                // Both COM references are released even when a property read throws.
                obdelixUtils.ReleaseComObject(activeWorkbook);
                obdelixUtils.ReleaseComObject(workbooks);
            }
        }

        void obdelixExcelEvents_WindowResize(object sender, object hostObj, object window) {
            object activeSheet = null;
            try {
                // Same state test as on activation, so minimizing a window turns the controls off
                // and restoring it re-evaluates its active sheet.
                XlWindowState windowState = (XlWindowState)window.GetType().InvokeMember(
                    "WindowState",
                    BindingFlags.GetProperty,
                    null,
                    window,
                    null,
                    obdelixExcelUtils.Application.excelCulture);
                activeSheet = (window as Window).ActiveSheet;
                EnableButtons(windowState != XlWindowState.xlMinimized &&
                    obdelixWorksheetUtils.IsWorksheet(activeSheet));
            } finally {
                obdelixUtils.ReleaseComObject(activeSheet);
            }
        }
    }
}
