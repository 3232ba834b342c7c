/*
 * Serves as the COM-registered add-in class that the Office host loads. The constructor builds the
 * ribbon tab and the Excel event source, localizes the tab caption, and then creates the
 * AddinManager with itself as the main module. Ribbon building is handed to that manager when the
 * host raises its before-create event. A flag set on startup completion makes the first workbook
 * activation afterwards run a one-time thread-info check.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObroVik.MSO;
using Excel = Microsoft.Office.Interop.Excel;

using ObroVik.AddIns.Common;
using ObroVik.AddIns.XL;
using ObroVik.AddIns.xlMergeCellsWizard.Localization;

namespace ObroVik.AddIns.xlMergeCellsWizard {
    [ProgId("xlMergeCellsWizard.AddinModule")]
    [Guid("BF9DDDDB-4A44-41F7-94C7-4DB032B73B9F")]
    public class AddinModule : OBDELIXAddinModule, Common.IMainModule
    {
        private AddinManager manager;
        private bool isBuyNowShouldBeShown;
  
        private OBDELIXRibbonTab obdelixRibbonTab1;
        private OBDELIXExcelAppEvents excelEvents;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first. applyLanguage sets the caption of the tab it
        /// creates, and the manager's constructor reads excelEvents through GetEvents.
        /// </summary>
        public AddinModule()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            InitializeComponent();
            applyLanguage();
            manager = new AddinManager(this);
            RegisterForAllUsers = false;
        }

        private void applyLanguage()
        {
            obdelixRibbonTab1.Caption = Templates.Localization.ui.RibbonTabSingleName;

        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.obdelixRibbonTab1 = new ObroVik.MSO.OBDELIXRibbonTab(this.components);
            this.excelEvents = new ObroVik.MSO.OBDELIXExcelAppEvents(this.components);

            this.obdelixRibbonTab1.Caption = "Ixnenex Data";
            this.obdelixRibbonTab1.Id = "TabIxnenex";
            this.obdelixRibbonTab1.KeyTip = "GS";
            this.obdelixRibbonTab1.Ribbons = ObroVik.MSO.OBDELIXRibbons.msrExcelWorkbook;
            this.obdelixRibbonTab1.Shared = true;

            this.excelEvents.WorkbookActivate += new ObroVik.MSO.OBDELIXHostActiveObject_EventHandler(this.excelEvents_WorkbookActivate);

            this.AddinName = "Ixnenex Merge Cells Wizard for Microsoft Excel";
            this.Namespace = "http://schemas.add-in-express.com/excel/customui";
            this.SupportedApps = ObroVik.MSO.OBDELIXOfficeHostApp.ohaExcel;
            this.AddinStartupComplete += new ObroVik.MSO.OBDELIXEvents_EventHandler(this.AddinModule_AddinStartupComplete);
            this.OnRibbonBeforeCreate += new ObroVik.MSO.OBDELIXRibbonBeforeCreate_EventHandler(this.AddinModule_OnRibbonBeforeCreate);
        }

        public override System.ComponentModel.IContainer GetContainer()
        {
            // Creates the container when it is still null, so controls built by AddinManager
            // always receive a container.
            if (this.components == null)
                this.components = new System.ComponentModel.Container();
            return this.components;
        }

        [System.Runtime.InteropServices.ComRegisterFunction()]
        public static void AddinRegister(System.Type t)
        {
            OBDELIXAddinModule.OBDELIXRegister(t);
        }

        [System.Runtime.InteropServices.ComUnregisterFunction()]
        public static void AddinUnregister(System.Type t)
        {
            OBDELIXAddinModule.OBDELIXUnregister(t);
        }

        public override void UninstallControls()
        {
            base.UninstallControls();
        }

        public static AddinModule CurrentInstance {
            get { return OBDELIXAddinModule.CurrentInstance as AddinModule; }
        }

        public Excel._Application ExcelApp {
            get { return this.HostApplication as Excel._Application; }
        }

        public ObroVik.MSO.OBDELIXExcelAppEvents GetEvents()
        {
            return this.excelEvents;
        }

        public OBDELIXAddinModule Instance 
        { 
            get{ return this; } 
        }

        private void CreateRibbon()
        {
            // Does nothing if the host asks for the ribbon before the constructor has created the
            // manager.
            if (manager != null)
                manager.GetRibbonTab(obdelixRibbonTab1);
        }

        private void AddinModule_OnRibbonBeforeCreate(object sender, string ribbonId)
        {
            CreateRibbon();
        }

        private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
        {
            isBuyNowShouldBeShown = true;
        }

        private void excelEvents_WorkbookActivate(object sender, object hostObj)
        {
            if (isBuyNowShouldBeShown)
            {
                // The flag is cleared before Execute, so only the first workbook activation after
                // startup shows the dialogue, even if Execute throws.
                isBuyNowShouldBeShown = false;
                new ObdelixThreadInfoCheck(true)
                    .Execute(Consts.GetThreadInfoProperties(), ObdelixThreadInfoCheck.DialogueMode.ShowAlways
                    , DisplayModeParameters.Instance, true);
            }
        }
    }
}
