/*
 * Connects the merge wizard to the Office host. The constructor is run from the add-in module. It
 * wires up localization, the button-enabling registry and the host lifecycle events, and it stores
 * the new object as the static instance. The host then asks it to build ribbon controls through
 * GetRibbonTab, GetRibbonGroup or GetRibbonBox, which share one created flag so that only one
 * layout is built. Every ribbon click goes into doClick with a form type; doClick runs the launch
 * checks and then startForm, which validates the current selection and shows the modal wizard
 * dialog before disposing it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using ObroVik.MSO;
using Excel = Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.XL;
using ObroVik.AddIns.xlMergeCellsWizard.Localization;

namespace ObroVik.AddIns.xlMergeCellsWizard {
    internal class AddinManager : IModule
    {
        private string xlStartAddress = string.Empty;

        /// <summary>
        /// Host application. It is filled on the first click in doClick and reused by startForm to
        /// read the selection.
        /// </summary>
        private Excel._Application xlApp;
        private OBDELIXAddinModule module;
        private OBDELIXExcelAppEvents events;

        /// <summary>
        /// Set by the constructor, so Getinstance returns null until an AddinManager has been
        /// constructed.
        /// </summary>
        private static AddinManager instance;
        private OBDELIXRibbonButton ribbonButton1;
        private OBDELIXRibbonGroup ribbonGroup;
        private OBDELIXRibbonButton merge1RibbonButton;
        private OBDELIXRibbonButton merge2RibbonButton;
        private OBDELIXRibbonButton merge3RibbonButton;
        private OBDELIXRibbonMenu ribbonMenu;
        private OBDELIXRibbonSplitButton ribbonButtonR2017;
        /// <summary>
        /// Shared by GetRibbonGroup and GetRibbonBox. Whichever builds its controls first sets it,
        /// and the other then does nothing, so the ribbon controls are created at most once.
        /// </summary>
        private bool ribbonCreated;
        /// <summary>
        /// Held only while the dialog is open; startForm disposes it and resets it to null in its
        /// finally block.
        /// </summary>
        private mainForm frm;

        internal static AddinManager Getinstance()
        {
            return instance;
        }

        /// <summary>
        /// Computed on each read; the constructor passes the same registry key to
        /// DisplayModeParameters.
        /// </summary>
        public static string OptionsKey
        {
            get { return obdelixRegSettings.GetOptionsRegistryKey(strings.ProductName, String.Empty); }
        }

        internal OBDELIXAddinModule Module
        {
            get { return module; }
        }

        /// <summary>
        /// Constant false here, so every branch in this class guarded by !IsCollection runs, and
        /// the logger and the thread-info check both receive false.
        /// </summary>
        internal static bool IsCollection
        {
            get{ return false;}
        }

        internal static bool IsBusinessVersion
        {
            get { return false; }
        }

        internal static bool IsAutoBackupEnabled
        {
            get { return false; }
        }

        static Common.Logger logger;
        public static Common.Logger Logger
        {
            get
            {
                // Created on first access and then cached; the version string comes from the
                // executing assembly, so it reports this add-in's build.
                if (logger == null)
                    logger = new Common.Logger(strings.ProductName, System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(), AddinManager.IsCollection, true);
                return logger;
            }
        }

        /// <summary>
        /// Display settings and the three resource cultures are set before anything else, so later
        /// UI text and messages use the add-in's culture. The events and module are taken from
        /// mainModule before the lifecycle handlers are attached, because those handlers read
        /// this.module.
        /// </summary>
        internal AddinManager(IMainModule mainModule)
        {
            DisplayModeParameters.Instance = new DisplayModeParameters(
                obdelixRegSettings.GetOptionsRegistryKey(strings.ProductName, String.Empty));
            strings.Culture = obdelixAddinUtils.AddinCulture;
            messages.Culture = obdelixAddinUtils.AddinCulture;
            ui.Culture = obdelixAddinUtils.AddinCulture;
            EnableButtonsManager.InitializeManager(mainModule); //Must be in the first place
            EnableButtonsManager.Add(this); 
            instance = this;
            this.events = mainModule.GetEvents();
            this.module = mainModule.Instance;
            this.module.AddinInitialize += new OBDELIXEvents_EventHandler(this.onModule_AddinInitialize);
            this.module.AddinFinalize += new OBDELIXEvents_EventHandler(this.onModule_AddinFinalize);
            this.module.AddinStartupComplete += new OBDELIXEvents_EventHandler(this.onModule_AddinStartupComplete);
        }

        private void onModule_AddinInitialize(object sender, EventArgs e)
        {
            if (!AddinManager.IsCollection)
            {
                // The thread culture on the next line is read from the helper initialized here, so
                // these two lines must stay in this order.
                obdelixExcelUtils.Initialize(this.module.HostApplication as Excel._Application, this.module); // event handlers are here
                System.Threading.Thread.CurrentThread.CurrentCulture = obdelixExcelUtils.Application.excelCulture;
            }
        }

        private void onModule_AddinFinalize(object sender, EventArgs e)
        {
            if (!AddinManager.IsCollection)
                ObdelixHelper.FormsManager.DisposeStatic();
        }

        /// <summary>
        /// Warns only when Excel is under user control, so sessions that Excel did not start for a
        /// user get no dialog. On Excel 2000 the warning is shown but loading goes on; doClick
        /// blocks that version again on each click.
        /// </summary>
        private void onModule_AddinStartupComplete(object sender, EventArgs e)
        {
            Excel._Application hostApp = this.module.HostApplication as Excel._Application;
            if (hostApp != null && hostApp.UserControl)
            {
                if (!AddinManager.IsCollection)
                {
                    if (obdelixExcelUtils.Application.appVersion == ExcelVersion.Excel2000)
                    {
                        String obdelixAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                        Messages.ShowWarning(global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64, 
                            string.Format(Templates.Localization.messages.NotSupportVersionFormat, strings.ProductName, obdelixAssemblyVersion),
                            strings.ProductNameShort);
                    }
                }
            }
        }

        /// <summary>
        /// The four click handlers differ only in the form type they pass. ribbonButton1 and the
        /// split button both map to MergeCells.
        /// </summary>
        private void onRibbonButtonColumnsIntoOne_Click(object sender, IRibbonControl control, bool pressed)
        {
            doClick(Classes.mcwFormType.ColumnsIntoOne);
        }

        private void onRibbonButtonRowsIntoOne_Click(object sender, IRibbonControl control, bool pressed)
        {
            doClick(Classes.mcwFormType.RowsIntoOne);
        }

        private void onRibbonButtonCellsIntoOne_Click(object sender, IRibbonControl control, bool pressed)
        {
            doClick(Classes.mcwFormType.CellsIntoOne);
        }

        private void onRibbonButton_Click(object sender, IRibbonControl control, bool pressed)
        {
            doClick(Classes.mcwFormType.MergeCells);
        }

        void IModule.EnableButtons(bool enable)
        {
            enableButtons(enable);
        }

        /// <summary>
        /// Any control may be null, because only the layout actually built by GetRibbonGroup or
        /// GetRibbonBox exists.
        /// </summary>
        private void enableButtons(bool enabled)
        {
            if (ribbonButton1 != null) ribbonButton1.Enabled = enabled;
            if (merge1RibbonButton != null) merge1RibbonButton.Enabled = enabled;
            if (merge2RibbonButton != null) merge2RibbonButton.Enabled = enabled;
            if (merge3RibbonButton != null) merge3RibbonButton.Enabled = enabled;
            if (ribbonButtonR2017 != null) ribbonButtonR2017.Enabled = enabled;
            if (ribbonMenu != null) ribbonMenu.Enabled = enabled;
        }

        /// <summary>
        /// The gates run in this order, and each one returns without opening anything: the general
        /// add-in start check, the user-control check, the Excel 2000 block, and then the
        /// single-window and workbook-type conditions. Only when all of them pass does startForm
        /// run.
        /// </summary>
        private void doClick(Classes.mcwFormType formType)
        {
            if (!LaunchConditions.CheckBeforeStartAnyAddin(
                global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64, strings.ProductNameShort)) return;
            if (!LaunchConditions.IsUserControlWhenRibbonClick(strings.ProductNameShort)) return;

            if (xlApp == null)
            {
                // Fetched once and reused by later clicks.
                xlApp = module.HostApplication as Excel._Application;
            }

            if (obdelixExcelUtils.Application.appVersion == ExcelVersion.Excel2000)
            {
                String obdelixAssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Messages.ShowWarning(global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64, 
                    string.Format(Templates.Localization.messages.NotSupportVersionFormat, strings.ProductName, obdelixAssemblyVersion),
                    strings.ProductNameShort);
                return;
            }

            if (LaunchConditions.Check(global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64,
                                       strings.ProductNameShort,
                                       LaunchConditions.lcKind.SingleWindow,
                                       LaunchConditions.lcKind.WorkbookType
                                       )==LaunchConditions.CheckResult.cancel	)
                return;
			startForm(formType);
        }
        
        private void startForm(Classes.mcwFormType formType)
        {
            // Captured before any check or message box, so the wizard dialog is parented to the
            // window that was active when the click arrived.
            System.IntPtr gotActiveWindow = ObroVik.NativeMethods.WinAPI.GetActiveWindow();
            string xlActiveAddress = string.Empty;
            // When the thread-info check fails, nothing is shown and no COM object is taken.
            if (checkActivate())
            {
                object selected = null;
                try
                {
					// This return, like the ones below it, still passes through the finally block.
					if ( LaunchConditions.Check(global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64,
                                       strings.ProductNameShort,
                                       LaunchConditions.lcKind.MergedCells
                                       ) == LaunchConditions.CheckResult.cancel )
                        return;
                    selected = xlApp.Selection;
                    // Any other selection, such as a chart or shape, goes to the warning branch
                    // below.
                    if (selected is Excel.Range)
                    {

                        if (obdelixRangeUtils.IsFinal(selected as Excel.Range, true, strings.ProductNameShort, global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64)) return;

                        // Stops on a protected sheet. The range overload warns the user and
                        // releases the worksheet object it fetched.
                        if (CheckWorksheetIsProtected(selected as Excel.Range)) return;

                        xlActiveAddress = obdelixRangeUtils.GetLocalAddress(selected as Excel.Range);
                        frm = new mainForm(formType);

                        // RunAddIn is counted once for each dialog opened, and MergeWasStarted
                        // only when the dialog closes with OK. Any other result returns through
                        // the finally block with no second count.
                        global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.MCW, global::AddIns.Templates.Statistic.IncreaseType.RunAddIn);

                        if (frm.ShowDialogEx(gotActiveWindow, true) == DialogResult.OK)
                        {
                            global::AddIns.Templates.Statistic.Statistic.Increase(global::AddIns.Templates.Statistic.Addin.MCW, global::AddIns.Templates.Statistic.IncreaseType.MergeWasStarted);
                            return;
                        }

                    }
                    else
                    {
                        Messages.ShowWarning(global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64, 
                            messages.ErrorContainsData, strings.ProductNameShort);
                    }
                }
                finally
                {
                    // Runs on every exit from the try, including the early returns. The selection
                    // COM reference is therefore released and the form disposed even when a check
                    // stops the launch or the dialog throws.
                    obdelixUtils.ReleaseComObject(selected);
                    selected = null;
                    if (frm != null)
                    {
                        frm.Dispose();
                        frm = null;
                    }
                }
            }
            return;
        }

        private bool checkActivate()
        {
            bool bRet = false;
            ObdelixThreadInfoCheck inf = new ObdelixThreadInfoCheck(IsCollection);

            // Returns the result of Execute; bRet stays false, so the method returns true only
            // when Execute succeeds.
            if (inf.Execute(Consts.GetThreadInfoProperties(), global::AddIns.Templates.Statistic.Statistic.GetInstance()))
            {
                return true;
            }

            return bRet;
        }

        /// <summary>
        /// Returns false when the range has no worksheet. Otherwise the worksheet COM object is
        /// released after the check, even if the check throws.
        /// </summary>
        internal bool CheckWorksheetIsProtected(Excel.Range range )
        {
            Excel.Worksheet ws = range.Worksheet;
            if (ws != null)
            {
                try
                {
                    return CheckWorksheetIsProtected(ws);
                }
                finally
                {
                    obdelixUtils.ReleaseComObject(ws);
                }
            }
            return false;
        }
        /// <summary>
        /// The warning text depends on the Excel version: Excel 2002 and later get the general
        /// message, and older versions get the Excel 2000 variant. This method only warns, so the
        /// caller must stop on a true result.
        /// </summary>
        internal bool CheckWorksheetIsProtected(Excel.Worksheet ws )
        {
            bool bProtected = ws.ProtectContents;
            if(bProtected)
               Messages.ShowWarning(global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64, 
                   obdelixExcelUtils.Application.appVersion >= ExcelVersion.Excel2002 ?
                   Templates.Localization.messages.ProtectedSheet : Templates.Localization.messages.ProtectedSheetExcel2000, strings.ProductNameShort);
            return bProtected;        
        }
        
        /// <summary>
        /// Adds a shared group for workbook windows to the tab, and shortens the tab caption when
        /// DPIUtils reports that short names are needed for the host window. It then passes the
        /// group straight to GetRibbonGroup. Because the group id set here matches the one
        /// GetRibbonGroup expects, this call builds the single large button and sets ribbonCreated.
        /// </summary>
        public void GetRibbonTab(OBDELIXRibbonTab tab)
        {
            ribbonGroup = new OBDELIXRibbonGroup(tab.Container);
            tab.Controls.Add(ribbonGroup);
            ribbonGroup.Shared = true;
            ribbonGroup.ImageTransparentColor = System.Drawing.Color.Transparent;
            ribbonGroup.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
            ribbonGroup.Caption = ui.RibbonGroup;
            ribbonGroup.Id = "TabIxnenex_GroupMerge";

            if (DPIUtils.IsShortRibbonTabNames(module.NativeWindowHandle))
            {
                tab.Caption = Templates.Localization.ui.RibbonTabSingleNameShort;
            }

            ribbonGroup.Glyph = global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_group;

            GetRibbonGroup(ribbonGroup);
        }

        public void GetRibbonGroup(OBDELIXRibbonGroup group)
        {
            // Builds nothing for another group, a null group, or any call after the controls
            // exist.
            if (!ribbonCreated && group != null && group.Id == "TabIxnenex_GroupMerge")
            {
                ribbonButton1 = new OBDELIXRibbonButton(this.module.GetContainer());
                group.Controls.Add(ribbonButton1);
                ribbonButton1.Caption = ui.RibbonButton;
                ribbonButton1.Id = "TabIxnenex_GroupMerge_MergeCells";
                ribbonButton1.Size = OBDELIXRibbonXControlSize.Large;
                ribbonButton1.ScreenTip = ui.RibbonButtonScreenTip;
                ribbonButton1.SuperTip = ui.RibbonButtonSuperTip;
                ribbonButton1.ImageTransparentColor = System.Drawing.Color.Transparent;
                ribbonButton1.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
                ribbonButton1.OnClick += onRibbonButton_Click;
                ribbonButton1.Glyph = global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64;
                ribbonButton1.KeyTip = "MGC";

                ribbonCreated = true;
            }
        }

        public void GetRibbonBox(OBDELIXRibbonBox box)
        {
            // Builds the other layout: three buttons for columns, rows and cells go into a menu,
            // and the menu goes inside a split button added to the box. It runs only for the
            // matching box id, and only if GetRibbonGroup has not already built its button.
            if (!ribbonCreated && box != null && box.Id == "TabIxnenexData_GroupMerge_Box2")
            {
                merge1RibbonButton = new OBDELIXRibbonButton(this.module.GetContainer());
                merge1RibbonButton.Caption = ui.ribbonButtonMerge1Caption;
                merge1RibbonButton.Id = "TabIxnenexData_GroupMerge_MenuMergeCells_Merge1";
                merge1RibbonButton.Size = OBDELIXRibbonXControlSize.Large;
                merge1RibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
                merge1RibbonButton.ScreenTip = ui.merge1RibbonButtonScreenTip;
                merge1RibbonButton.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
                merge1RibbonButton.Glyph = global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_columns_into_one_all_16_64;
                merge1RibbonButton.OnClick += onRibbonButtonColumnsIntoOne_Click;

                merge2RibbonButton = new OBDELIXRibbonButton(this.module.GetContainer());
                merge2RibbonButton.Caption = ui.ribbonButtonMerge2Caption;
                merge2RibbonButton.Id = "TabIxnenexData_GroupMerge_MenuMergeCells_Merge2";
                merge2RibbonButton.Size = OBDELIXRibbonXControlSize.Large;
                merge2RibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
                merge2RibbonButton.ScreenTip = ui.merge2RibbonButtonScreenTip;
                merge2RibbonButton.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
                merge2RibbonButton.Glyph = global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_rows_into_one_all_16_64;
                merge2RibbonButton.OnClick += onRibbonButtonRowsIntoOne_Click;

                merge3RibbonButton = new OBDELIXRibbonButton(this.module.GetContainer());
                merge3RibbonButton.Caption = ui.ribbonButtonMerge3Caption;
                merge3RibbonButton.Id = "TabIxnenexData_GroupMerge_MenuMergeCells_Merge3";
                merge3RibbonButton.Size = OBDELIXRibbonXControlSize.Large;
                merge3RibbonButton.ImageTransparentColor = System.Drawing.Color.Transparent;
                merge3RibbonButton.ScreenTip = ui.merge3RibbonButtonScreenTip;
                merge3RibbonButton.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
                merge3RibbonButton.Glyph = global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_into_one_all_16_64;
                merge3RibbonButton.OnClick += onRibbonButtonCellsIntoOne_Click;

                ribbonMenu = new OBDELIXRibbonMenu(this.module.GetContainer());
                ribbonMenu.Caption = "RibbonMenu";
                ribbonMenu.Controls.Add(merge1RibbonButton);
                ribbonMenu.Controls.Add(merge2RibbonButton);
                ribbonMenu.Controls.Add(merge3RibbonButton);
                ribbonMenu.Id = "TabIxnenexData_GroupMerge_MenuMergeCells";
                ribbonMenu.ItemSize = OBDELIXRibbonXItemSize.Large;
                ribbonMenu.ScreenTip = ui.RibbonButtonScreenTip;
                ribbonMenu.SuperTip = ui.RibbonButtonSuperTip;
                ribbonMenu.ImageTransparentColor = System.Drawing.Color.Transparent;
                ribbonMenu.Ribbons = OBDELIXRibbons.msrExcelWorkbook;

                ribbonButtonR2017 = new OBDELIXRibbonSplitButton(this.module.GetContainer());
                // Only the split button is added to the box directly; the menu and its three
                // buttons reach the ribbon through it.
                box.Controls.Add(ribbonButtonR2017);
                ribbonButtonR2017.Caption = ui.RibbonButton;
                ribbonButtonR2017.Controls.Add(ribbonMenu);
                ribbonButtonR2017.Id = "TabIxnenexData_GroupMerge_MergeCells";
                ribbonButtonR2017.Size = OBDELIXRibbonXControlSize.Large;
                ribbonButtonR2017.ScreenTip = ui.RibbonButtonScreenTip;
                ribbonButtonR2017.SuperTip = ui.RibbonButtonSuperTip;
                ribbonButtonR2017.ImageTransparentColor = System.Drawing.Color.Transparent;
                ribbonButtonR2017.Ribbons = OBDELIXRibbons.msrExcelWorkbook;
                // Clicking the main part of the split button opens the general MergeCells wizard,
                // the same one ribbonButton1 opens.
                ribbonButtonR2017.OnClick += onRibbonButton_Click;
                ribbonButtonR2017.Glyph = global::ObroVik.AddIns.xlMergeCellsWizard.AddinImages.merge_cells_all_16_64;
                ribbonButtonR2017.KeyTip = "MGC";

                ribbonCreated = true;
            }
        }

        public void Undo(string operationId)
        {
        }
    }
}
