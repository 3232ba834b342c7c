/*
 * Collects a range, a merge direction, a separator, a result position and several option flags,
 * then joins the texts of the chosen cells into single cells in the Excel host. The constructor
 * builds the controls, fills the direction and method lists and restores the last settings through
 * Reg. Pressing OK or closing the form writes those settings back. onButtonOK_Click validates the
 * range, may trim it to the used range, checks launch conditions and the licence, can back up the
 * sheet, and then runs mergeCells through ProgressForm. mergeCells builds one string per row, per
 * column or per area, writes it to a destination cell, and can clear, merge and wrap. The shared
 * removeBackup flag tells the OK handler whether a manual backup sheet is still needed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ObroVik.AddIns.Common;
using ObroVik.AddIns.Controllers;
using ObroVik.AddIns.Templates;
using ObdelixHelper;
using ObroVik.AddIns.XL;
using Microsoft.Office.Interop.Excel;
using ObroVik.AddIns.xlMergeCellsWizard.Classes;
using System.Collections.ObjectModel;
using ObroVik.AddIns.ObdelixControls;

namespace ObroVik.AddIns.xlMergeCellsWizard {
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class mainForm : FloatingForm {

    #region reg
    /// <summary>
    /// Settings store. registryLoad creates it during construction, so it is set before
    /// registrySave can run from OK or from closing.
    /// </summary>
    private obdelixRegistry Reg;
    #endregion

    #region private

    /// <summary>
    /// Holds the Clear check state the user chose while Merge forces Clear on. It is restored when
    /// Merge is unchecked.
    /// </summary>
    private bool clearIsChecked;
    /// <summary>
    /// Holds the Merge check state while setMergeAllAreasEnabled disables the box, so enabling it
    /// again can restore that state.
    /// </summary>
    private bool mergeIsChecked;
    /// <summary>
    /// Fixed at construction. For MergeCells, registryLoad restores the saved direction and method
    /// and registrySave stores the direction. The other form types force direction 0, 1 or 2 on
    /// every load.
    /// </summary>
    private mcwFormType _formType;

    /// <summary>
    /// Result positions for direction 0. The item order matters: mergeCells treats method 0 as the
    /// first column of each row and method 1 as the last column.
    /// </summary>
    private readonly string[] mergeMethods_RowByRow = new string[]{
      Localization.ui.MethodLeftCell, 
      Localization.ui.MethodRightCell
    };

    /// <summary>
    /// Result positions for direction 1. Method 0 puts the result in the area's top row and method
    /// 1 in its bottom row, as the column branch of mergeCells applies them.
    /// </summary>
    private readonly string[] mergeMethods_ColumnByColumn = new string[]{
      Localization.ui.MethodTopCell,
      Localization.ui.MethodBottomCell
    };

    /// <summary>
    /// Result positions for direction 2. In mergeCells, methods 0 to 3 map to the top-left,
    /// top-right, bottom-left and bottom-right cell of the area or selection.
    /// </summary>
    private readonly string[] mergeMethods_AllToOne = new string[]{
      Localization.ui.MethodTopLeftCell,
      Localization.ui.MethodTopRightCell,
      Localization.ui.MethodBottomLeftCell,
      Localization.ui.MethodBottomRightCell
    };

    /// <summary>
    /// Predefined separators. Their order fixes the first items of the separator list, and their
    /// count tells addValueToSeparatorComboboxItems where user-typed entries start. getSeparator
    /// applies each of them in this order.
    /// </summary>
    public readonly ReadOnlyCollection<ValueDelimiter> ValueDelimiters;

    private IntPtr thisHandle = IntPtr.Zero;

    #endregion

    #region main

    /// <summary>
    /// The steps run in order: controls exist only after InitializeComponent, and ValueDelimiters
    /// must be assigned before controlsInitialize. That is because registryLoad fills the separator
    /// list from ValueDelimiters and matches the saved separator against them.
    /// </summary>
    internal mainForm(mcwFormType formType) {
      this._formType = formType;
      this.InitializeComponent();
      
      // The automatic backup option is offered only when the add-in manager allows auto backup and
      // the auto backup setting is enabled.
      this.checkBoxBackup.EnableWorkbookAutoBackup = AddinManager.IsAutoBackupEnabled && Common.AutoBackup.Settings.Enabled;

      this.infoTipDirection.SuperTipImageSprite = AddinDPISprites.Merge_rows;

      this.SelectionManager.Enabled = false;
      this.EnableDock = false;
      this.Flat = false;
      this.ShowInTaskbar = true;

      this.mainTemplate.ThreadInfoProperties = Consts.GetThreadInfoProperties();

      this.applyLanguage();

      this.ValueDelimiters = Array.AsReadOnly(new [] {
        ValueDelimiter.DelimiterSemicolon,
        ValueDelimiter.DelimiterComma,
        ValueDelimiter.DelimiterDot,
        ValueDelimiter.DelimiterSpace,
        ValueDelimiter.DelimiterLineBreak
      });

      this.controlsInitialize();

      // Escape and Enter act on the template's Cancel and OK buttons.
      this.CancelButton = this.mainTemplate.ButtonCancel;
      this.AcceptButton = this.mainTemplate.ButtonOK;

      this.mainTemplate.BottomPanel.ObdelixHelpClick += new BottomPanel.ClickEventHandler(this.onMainTemplate_ObdelixHelpClick);

      Common.DPIUtils.DecreaseFontSize4XP(this);
    }

    /// <summary>
    /// The base handler runs first. Layout is suspended while ResetDPI rescales the controls, so
    /// they are laid out once afterwards, and the finally block resumes layout even if ResetDPI
    /// throws.
    /// </summary>
    protected override void OnDPIChanged(int dpi, float dpiFactor)
    {
      base.OnDPIChanged(dpi, dpiFactor);
      try {
        this.SuspendLayout();

        this.ResetDPI(dpi, dpiFactor, true, false);
      } finally {
        this.ResumeLayout();
      }
    }
    #endregion

    #region form

    #region Public properties

    /// <summary>
    /// Looked up from the add-in manager on every access. The as cast gives null when the host
    /// object is not an Excel _Application.
    /// </summary>
    public Microsoft.Office.Interop.Excel._Application ExcelApp {
      get { return AddinManager.Getinstance().Module.HostApplication as Microsoft.Office.Interop.Excel._Application; }
    }

    #endregion
    /// <summary>
    /// Replaces the designer texts with localized strings. The window caption is set separately in
    /// controlsInitialize.
    /// </summary>
    private void applyLanguage() {
      this.Name = Localization.strings.ProductNameShort;

      this.mainTemplate.TextOkButton = Localization.ui.ButtonOK;

      this.checkBoxBackup.Text = ObroVik.AddIns.Templates.Localization.ui.CheckBoxBackup;

      this.checkBoxWrapText.Text = Localization.ui.CheckWrapText;
      this.checkBoxIgnoreEmptyCells.Text = Localization.ui.CheckIgnoreEmptyCells;
      this.checkBoxMerge.Text = Localization.ui.CheckMerge;

      this.checkBoxClear.Text = Localization.ui.CheckClear;

      this.labelMethod.Text = Localization.ui.LabelMethod;
      this.labelSeparator.Text = Localization.ui.LabelSeparator;
      this.labelSelectRange.Text = Localization.ui.LabelSelectRange;

      this.labelDirection.Text = Localization.ui.LabelDirection;
    }
    /// <summary>
    /// Disables OK when no workbook is open, fills the direction list, and then loads the saved
    /// settings.
    /// </summary>
    private void controlsInitialize() {
      this.Text = Localization.strings.ProductNameShort;

      // The Workbooks collection is a COM object, so it is released in the finally block even if
      // reading Count throws.
      Microsoft.Office.Interop.Excel.Workbooks _workbooks = null; 
      try {
        _workbooks = ExcelApp.Workbooks; 
        if (_workbooks.Count < 1) {
          this.mainTemplate.EnableOkButton = false;
        }
      } finally {
        if (_workbooks != null) {
          Marshal.ReleaseComObject(_workbooks);
        }
        _workbooks = null;
      }

      // The positions in this list drive the rest of the form: the method list, the mergeCells
      // branch, the tip image, the help topic and the index each form type forces.
      this.comboBoxDirection.Items.Clear();
      this.comboBoxDirection.Items.AddRange(new string[] {
        Localization.ui.DirectionColumnByColumn,
        Localization.ui.DirectionRowByRow,
        Localization.ui.DirectionItemAllCells
      });

      this.comboBoxDirection.SelectedIndex = 0;
      // The handler is called directly so comboBoxMethod is filled for direction 0 before
      // registryLoad runs.
      this.onComboBoxDirection_SelectedIndexChanged(this.comboBoxDirection, null);

      registryLoad();
    }
    /// <summary>
    /// Runs from OK and again from FormClosing; mergeCells closes the form when it finishes, so a
    /// normal run saves twice.
    /// </summary>
    private void registrySave() {
      switch (this._formType) {
        case mcwFormType.MergeCells:
          this.Reg.cbDirectionIndex = this.comboBoxDirection.SelectedIndex;
          break;
        case mcwFormType.ColumnsIntoOne:
          break;
        case mcwFormType.RowsIntoOne:
          break;
        case mcwFormType.CellsIntoOne:
          break;
      }

      // Only user-typed separators are stored. The predefined ones are added back by
      // fillSeparatorComboBoxItems on load. The current separator is stored as plain text.
      this.Reg.cbSeparatorList = getUserSeparatorsFromComboboxItems(this.comboBoxSeparator);
      this.Reg.cbSeparatorValue = this.comboBoxSeparator.Text;
      this.Reg.cbMethodIndex = this.comboBoxMethod.SelectedIndex;

      this.Reg.chClear = this.checkBoxClear.Checked;
      this.Reg.chMerge = this.checkBoxMerge.Checked;
      this.Reg.chWrapText = this.checkBoxWrapText.Checked;
      this.Reg.BackupChecked = this.checkBoxBackup.Checked;
      this.Reg.BackupAction = this.checkBoxBackup.Action;
      this.Reg.chIgnoreEmptyCells = this.checkBoxIgnoreEmptyCells.Checked;

      this.Reg.mainFormLocationX = this.Location.X;
      this.Reg.mainFormLocationY = this.Location.Y;
    }
    /// <summary>
    /// The separator list is filled first so a saved value can select a predefined item. Direction
    /// is set before method because the direction handler refills comboBoxMethod and resets it to
    /// index 0.
    /// </summary>
    private void registryLoad() {
      this.Reg = new obdelixRegistry();

      this.fillSeparatorComboBoxItems(this.comboBoxSeparator, this.Reg.cbSeparatorList);

      switch (this._formType) {
        case mcwFormType.MergeCells:
          this.comboBoxDirection.SelectedIndex = this.Reg.cbDirectionIndex;
          this.onComboBoxDirection_SelectedIndexChanged(this.comboBoxDirection, null);
          this.comboBoxMethod.SelectedIndex = this.Reg.cbMethodIndex;
          break;
        case mcwFormType.ColumnsIntoOne:
          this.comboBoxDirection.SelectedIndex = 0;
          this.onComboBoxDirection_SelectedIndexChanged(this.comboBoxDirection, null);
          break;
        case mcwFormType.RowsIntoOne:
          this.comboBoxDirection.SelectedIndex = 1;
          this.onComboBoxDirection_SelectedIndexChanged(this.comboBoxDirection, null);
          break;
        case mcwFormType.CellsIntoOne:
          this.comboBoxDirection.SelectedIndex = 2;
          this.onComboBoxDirection_SelectedIndexChanged(this.comboBoxDirection, null);
          break;
      }

      // The saved text is compared with each predefined delimiter's Text, and a match selects that
      // ValueDelimiter object. For example, a saved "|" that equals no predefined Text is shown as
      // typed text instead.
      var text = this.Reg.cbSeparatorValue;
      bool isPredefinedValue = false;

      foreach (var delimiter in this.ValueDelimiters) {
        if (delimiter.Text == text) {
          isPredefinedValue = true;
          this.comboBoxSeparator.Value = delimiter;
          break;
        }
      }

      if (!isPredefinedValue) {
        this.comboBoxSeparator.Value = text;
      }

      // Clear is restored before Merge. If loading Merge as true raises
      // onCheckBoxMerge_CheckedChanged, the handler then records the saved Clear state before
      // forcing Clear on.
      this.checkBoxClear.Checked = this.Reg.chClear;
      this.clearIsChecked = this.checkBoxClear.Checked;

      this.checkBoxMerge.Checked = this.Reg.chMerge;
      this.mergeIsChecked = this.checkBoxMerge.Checked;

      this.checkBoxWrapText.Checked = this.Reg.chWrapText;
      this.checkBoxBackup.Checked = this.Reg.BackupChecked;
      this.checkBoxBackup.Action = this.Reg.BackupAction;
      this.checkBoxIgnoreEmptyCells.Checked = this.Reg.chIgnoreEmptyCells;
      // Puts the window back at the last saved position.
      this.Location = new System.Drawing.Point(this.Reg.mainFormLocationX, this.Reg.mainFormLocationY);
    }
    /// <summary>
    /// OK stays enabled only for an activated version or while trial days remain. The licence
    /// object is disposed after the check.
    /// </summary>
    private void on_Load(object sender, System.EventArgs e) {
      using (var tInfo = new ObdelixThreadInfo(Consts.GetThreadInfoProperties())) {
        this.mainTemplate.EnableOkButton = tInfo.ActivatedVersion || tInfo.TrialDays > 0;
      }
    }
    /// <summary>
    /// Disabling stores the current Merge state and unchecks the box. Enabling puts the stored
    /// state back.
    /// </summary>
    private void setMergeAllAreasEnabled(bool enabled) {
      if (enabled) {
        this.checkBoxMerge.Checked = this.mergeIsChecked;
      } else {
        this.mergeIsChecked = this.checkBoxMerge.Checked;
        this.checkBoxMerge.Checked = enabled;
      }
      this.checkBoxMerge.Enabled = enabled;
    }

    private void onButtonCancel_Click(object sender, System.EventArgs e) {
      this.Close();
    }
    /// <summary>
    /// Saves the settings, adds the typed separator to the list, validates and trims the range,
    /// asks before long runs, checks the licence, backs up if requested, and then runs mergeCells.
    /// </summary>
    private void onButtonOK_Click(object sender, System.EventArgs e) {
      registrySave();

      string backupSheetName = string.Empty;
      addValueToSeparatorComboboxItems(this.comboBoxSeparator, comboBoxSeparator.Text);

      Microsoft.Office.Interop.Excel.Range dataRange = this.selectRangeControllerItem.GetDataRange();
      // With no valid range, DialogResult is set to None so the dialog stays open for a new
      // choice.
      if (dataRange == null) {
        Common.Messages.ShowWarning(AddinImages.merge_cells_all_16_64, Templates.Localization.messages.WarningSelectValidRange, Localization.strings.ProductNameShort);
        this.DialogResult = DialogResult.None;
        return;
      }

      long cellsCount = 0;
      if (dataRange != null) {
        try {
          cellsCount = obdelixRangeUtils.CellsCount(dataRange);
          // A single cell has nothing to join, so it is refused and the form stays open.
          if (cellsCount == 1) {
            Common.Messages.ShowWarning(AddinImages.merge_cells_all_16_64, Templates.Localization.messages.WarningSingleCell, Localization.strings.ProductNameShort);
            this.DialogResult = DialogResult.None;
            return;
          } else {
            bool oldExcelXls = false;
            // Picking the whole sheet gives a cell count equal to the full grid of the old or the
            // new file format. Such a selection is replaced by the used range so the loops do not
            // walk every empty cell.
            if (obdelixExcelUtils.Application.appVersion <= ExcelVersion.Excel2003) {
              if (cellsCount == Consts.EXCEL_MAX_CELLS_COUNT_2003) {
                oldExcelXls = true;
              }
            } else {
              Workbook workbook = this.selectRangeControllerItem.SelectedRange.GetWorkbook();
              if (workbook != null) {
                  try {
                      // Excel8CompatibilityMode is read by late binding. When it is true, the
                      // workbook uses the old grid, so the cell count is compared with the old
                      // limit.
                      if ((bool)workbook.GetType().InvokeMember("Excel8CompatibilityMode", System.Reflection.BindingFlags.GetProperty, null, workbook, new object[] { })) {
                          if (cellsCount == Consts.EXCEL_MAX_CELLS_COUNT_2003) {
                              oldExcelXls = true;
                          }
                      } else if (cellsCount == Consts.EXCEL_MAX_CELLS_COUNT) {
                          oldExcelXls = true;
                      }
                  } finally {
                      Marshal.ReleaseComObject(workbook);
                  }
              }
            }
            // When the range's parent is a worksheet, a whole-sheet pick becomes UsedRange. Any
            // other range is intersected with UsedRange; for example, columns A:C on a sheet whose
            // used range is A1:B20 become A1:B20. If Intersect returns null, the original range is
            // kept.
            object rangeParent = dataRange.Parent;
            Microsoft.Office.Interop.Excel.Range _inter = null;
            try {
              if ((rangeParent != null) && (rangeParent is Microsoft.Office.Interop.Excel.Worksheet)) {
                Microsoft.Office.Interop.Excel.Worksheet _sh = rangeParent as Microsoft.Office.Interop.Excel.Worksheet;
                if (_sh != null) {
                  try {
                    if (oldExcelXls) {
                      if (dataRange != null) {
                        Marshal.ReleaseComObject(dataRange);
                      }
                      dataRange = _sh.UsedRange;
                      obdelixRangeUtils.RangeSelect(dataRange);
                    } else {
                      Microsoft.Office.Interop.Excel.Range _ur = _sh.UsedRange;
                      try {
                        _inter = ExcelApp.Intersect(_ur, dataRange, Type.Missing, Type.Missing, Type.Missing,
                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                          Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing,
                          Type.Missing);
                        if (_inter != null) {
                          if (dataRange != null) {
                            Marshal.ReleaseComObject(dataRange);
                          }
                          // get_Offset(0, ...) returns a separate Range object over the same
                          // cells, so _inter can be released in the finally block while dataRange
                          // stays usable.
                          dataRange = _inter.get_Offset(0, Type.Missing);
                        }
                        if (dataRange != null) {
                          obdelixRangeUtils.RangeSelect(dataRange);
                        }
                      } finally {
                        if (_ur != null) {
                          Marshal.ReleaseComObject(_ur);
                        }
                      }
                    }
                    // The count is taken again after trimming. It feeds the long-run question and
                    // the progress-window decision below.
                    cellsCount = obdelixRangeUtils.CellsCount(dataRange);
                  } finally {
                    Marshal.ReleaseComObject(_sh);
                  }
                }

              }
            } finally {
              if (rangeParent != null) {
                Marshal.ReleaseComObject(rangeParent);
              }
              rangeParent = null;
              if (_inter != null) {
                Marshal.ReleaseComObject(_inter);
              }
              _inter = null;
            }
            // A protected workbook or a single-cell range stops the run, and the form stays open.
            if (LaunchConditions.Check(AddinImages.merge_cells_all_16_64, Localization.strings.ProductNameShort, new LaunchConditions.lcKind[] { LaunchConditions.lcKind.WorkbookNotProtected, LaunchConditions.lcKind.NotSingleCell }, dataRange) == XL.LaunchConditions.CheckResult.Stop) {
              this.DialogResult = DialogResult.None;
              return;
            }
          }
        } finally {
          // This trimmed range is released here. mergeCells reads its own range from
          // selectRangeControllerItem again.
          obdelixUtils.ReleaseComObject(dataRange);
        }
      }

      // For 10000 or more cells, any answer other than OK ends the handler before the sheet
      // changes.
      if (cellsCount >= 10000) {
        if (Common.Messages.ShowQuestion(AddinImages.merge_cells_all_16_64, Localization.messages.LongTimeProcess, Localization.strings.ProductNameShort) != DialogResult.OK) {
          return;
        }
      }

      bool oldScreenUpdating = true;
      try {
        // The licence is checked again at this point because the trial may have expired while the
        // dialog was open. It comes before the backup, so a refusal leaves no backup sheet.
        using (var tInfo = new ObdelixThreadInfo(Consts.GetThreadInfoProperties())) {
          if (!(tInfo.ActivatedVersion || tInfo.TrialDays > 0)) {
            Common.Messages.ShowWarning(AddinImages.merge_cells_all_16_64, Templates.Localization.messages.TrialExpired, Localization.strings.ProductNameShort);
            return;
          }
        }
        if (this.checkBoxBackup.Checked) {
          Microsoft.Office.Interop.Excel._Worksheet rangeSheet = null;
          try {
            rangeSheet = this.selectRangeControllerItem.SelectedRange.GetWorksheet();
            if (this.checkBoxBackup.Action == AutoBackupActions.Auto) {
              if (!Common.AutoBackup.CreateBackup(null, Localization.ui.RibbonButton, rangeSheet, AddinImages.merge_cells_all_16_64, Localization.strings.ProductNameShort)) {
                return;
              }
            } else {
              if (!obdelixExcelUtils.BackupWorksheet(rangeSheet, Localization.strings.ProductNameShort, AddinImages.merge_cells_all_16_64, out backupSheetName)) {
                return;
              }
            }
          } finally {
            if (rangeSheet != null) {
              Marshal.ReleaseComObject(rangeSheet);
            }
            rangeSheet = null;
          }
        }
        // Screen updating is turned off for the run. The finally block restores the previous value
        // even on an early return.
        oldScreenUpdating = this.ExcelApp.ScreenUpdating;
        this.ExcelApp.ScreenUpdating = false;
        // mergeCells runs through ProgressForm, and the progress window is used only when there
        // are more than 1000 cells. A result other than OK is reported as stopped.
        if (ProgressForm.DialogExecuteThread(this.mergeCells, cellsCount > 1000, null, Localization.strings.ProductNameShort) != DialogResult.OK) {
          Common.Messages.ShowInformation(AddinImages.merge_cells_all_16_64, Templates.Localization.messages.WarningAddInStopped, Localization.strings.ProductNameShort);
        }
      } finally {
        // A manual backup sheet is deleted only when mergeCells changed nothing and so left
        // removeBackup true. backupSheetName is empty for automatic backups, so those are kept.
        if (removeBackup && !string.IsNullOrEmpty(backupSheetName)) {
          obdelixWorksheetUtils.Delete(backupSheetName);
        }

        this.ExcelApp.ScreenUpdating = oldScreenUpdating;

        obdelixExcelUtils.ReleaseMemory();
      }
    }
    /// <summary>
    /// Refills the result-position list for the new direction, selects its first entry, and shows
    /// the tip image that matches the direction.
    /// </summary>
    private void onComboBoxDirection_SelectedIndexChanged(object sender, EventArgs e) {
      this.comboBoxMethod.Items.Clear();
      this.comboBoxMethod.Items.AddRange(getMergeMethodList(comboBoxDirection.SelectedIndex));
      this.comboBoxMethod.SelectedIndex = 0;
      switch(comboBoxDirection.SelectedIndex) {
        case 1:
          this.infoTipDirection.SuperTipImageSprite = AddinDPISprites.Merge_rows;
          break;
        case 2:
          this.infoTipDirection.SuperTipImageSprite = AddinDPISprites.Merge_into_one_cell;
          break;
        default:
          this.infoTipDirection.SuperTipImageSprite = AddinDPISprites.Merge_columns;
          break;
      }
    }
    /// <summary>
    /// An index outside 0 to 2, such as -1 when nothing is selected, falls back to the two-item row
    /// list.
    /// </summary>
    private string[] getMergeMethodList(int mergeDirection) {
      string[] retVal = null;
      switch(mergeDirection) {
        case 0:
          retVal = this.mergeMethods_RowByRow;
          break;
        case 1:
          retVal = this.mergeMethods_ColumnByColumn;
          break;
        case 2:
          retVal = this.mergeMethods_AllToOne;
          break;
        default:
          retVal = this.mergeMethods_RowByRow;
          break;
      }

      return retVal;
    }
    /// <summary>
    /// Set true when mergeCells starts. Any step that changes the sheet sets it false: unmerging,
    /// pasting values, clearing, merging or writing a result.
    /// </summary>
    public bool removeBackup = false;
    /// <summary>
    /// Assigning a new cell releases the previous COM object first. Each reassignment in the loops
    /// therefore frees the old cell, and assigning null in the finally block frees the last one.
    /// </summary>
    private object destinationCell {
      get {
        return _destinationCell;
      }
      set {
         if (_destinationCell != null) {
            Marshal.ReleaseComObject(_destinationCell);
         }
         _destinationCell = value;
       }
    }
    private object _destinationCell = null;
    /// <summary>
    /// Worker run by ProgressForm. It polls e.Cancel, calls e.UpdatePosition once per visited cell,
    /// and closes the form at the end of its main try block.
    /// </summary>
    private void mergeCells(ProgressValueArgs e) {
      this.selectRangeControllerItem.SelectedRange.Select(false);

      removeBackup = true;

      Microsoft.Office.Interop.Excel.Range dataRange = this.selectRangeControllerItem.GetDataRange();
      Microsoft.Office.Interop.Excel._Worksheet workSheet = this.selectRangeControllerItem.SelectedRange.GetWorksheet();


      // A range that is a merged cell is unmerged first so each of its cells can be read and
      // written on its own.
      if ((dataRange != null) && obdelixRangeUtils.IsMergedCell(dataRange)) {
        dataRange.UnMerge();
        removeBackup = false;
      }

      Microsoft.Office.Interop.Excel.Range selection = null;
      Microsoft.Office.Interop.Excel.Range area = null;

      // The licence is checked again inside the worker. Without a licence the method returns
      // before any joining.
      using (var tInfo = new ObdelixThreadInfo(Consts.GetThreadInfoProperties())) {
        if (tInfo.ActivatedVersion || tInfo.TrialDays > 0) {
          selection = dataRange;
        } else {
          return;
        }
      }

      string sresult = string.Empty;
      bool oldScreenUpdating = true;
      try {
        oldScreenUpdating = this.ExcelApp.ScreenUpdating;
        this.ExcelApp.ScreenUpdating = false;

        // CellsCount is a long, so a count above Int32.MaxValue is capped to fit the integer
        // progress maximum.
        if (obdelixRangeUtils.CellsCount(dataRange) > Int32.MaxValue) {
          e.MaxValue = Int32.MaxValue;
        } else {
          e.MaxValue = (int)obdelixRangeUtils.CellsCount(dataRange);
        }

        // The separator is resolved once and then used for every join in every area.
        string delimiter = getSeparator();

        // Areas of a multi-area selection are handled one by one. Excel's Areas collection is
        // 1-based.
        int areaCount = obdelixRangeUtils.RangeAreasCount(selection);
        for (int areaIndex = 1; areaIndex <= areaCount; areaIndex++) {
          if (e.Cancel) {
            break;
          }

          area = selection.Areas[areaIndex];

          Microsoft.Office.Interop.Excel.Range areaEntire = area;
          Microsoft.Office.Interop.Excel.Range areaFocus = area;

          // Copying and pasting values replaces formulas in the area with their current results.
          // Clearing a cell earlier in the walk then cannot change the text of a later formula
          // cell that refers to it.
          if (checkBoxClear.Checked) {
            try {
              area.Copy();
              area.PasteSpecial(XlPasteType.xlPasteValues, XlPasteSpecialOperation.xlPasteSpecialOperationNone, Type.Missing, Type.Missing);
              removeBackup = false;
            } catch {
              Common.Messages.ShowWarning(e.ProgressFormWindow, AddinImages.merge_cells_all_16_64, Templates.Localization.messages.ErrorSelectedRange, Localization.strings.ProductNameShort);
              return;
            }
          }

          int rowCount = obdelixRangeUtils.RowsCount(area);
          int columnCount = obdelixRangeUtils.ColumnsCount(area);

          // Direction 0 joins each row's cells left to right into one string per row.
          switch (comboBoxDirection.SelectedIndex)
          {
            case 0:
              for(int rowIndex = 1; rowIndex <= rowCount; rowIndex++) {
                sresult = string.Empty;

                if (e.Cancel) {
                  break;
                }

                for (int columnIndex = 1; columnIndex <= columnCount; columnIndex++) {

                  Microsoft.Office.Interop.Excel.Range cell = area.Cells[rowIndex, columnIndex] as Microsoft.Office.Interop.Excel.Range;

                  string cellText = string.Empty;
                  // A cell in a hidden column contributes its underlying value, converted to a
                  // string, instead of its displayed Text.
                  if (obdelixRangeUtils.IsHiddenCellColumn(cell)) {
                    cellText = Convert.ToString(CellValue.GetValue(cell));
                  } 
                  else {
                    cellText = cell.Text.ToString();
                  }

                  // A merged cell with empty text is skipped, so cells inside a merge area do not
                  // add empty pieces. For example, with separator ", " the row "a", "", "b" gives
                  // "a, , b", or "a, b" when empty cells are skipped.
                  if (!obdelixRangeUtils.IsMergedCell(cell) || !string.IsNullOrEmpty(cellText))  {
                    if (!(this.checkBoxIgnoreEmptyCells.Checked && string.IsNullOrEmpty(cellText)))  {
                      if (this.checkBoxIgnoreEmptyCells.Checked) {
                        if (string.IsNullOrEmpty(sresult)) {
                          sresult = cellText;
                        } else {
                          sresult = sresult + delimiter + cellText;
                        }
                      } else {
                        if (columnIndex == 1) {
                          sresult = cellText;
                        } else {
                          sresult = sresult + delimiter + cellText;
                        }
                      }
                    }
                  }
                  // Progress advances once per visited cell, whether or not its text was used. The
                  // cell's COM object is released right away.
                  e.UpdatePosition();
                  Common.obdelixUtils.ReleaseComObject(cell);

                }

                if (e.Cancel) {
                  break;
                }

                // With Merge on, the result always goes to the row's first cell, because that cell
                // keeps its value after Merge(true). Otherwise method 0 picks the first column and
                // method 1 the last column.
                if (this.checkBoxMerge.Checked) {
                  destinationCell= area[rowIndex, 1];
                } 
                else {
                  switch(this.comboBoxMethod.SelectedIndex) {
                    case 0:
                      destinationCell= area[rowIndex, 1];
                      break;
                    case 1:
                      destinationCell = area[rowIndex, obdelixRangeUtils.ColumnsCount(area)];
                      break;
                  }
                }

                // The row's contents are cleared before the result is written, so the destination
                // cell ends up holding only the joined text.
                if (this.checkBoxClear.Checked) {
                  removeBackup = false;
                  Microsoft.Office.Interop.Excel.Range row = area.Rows[rowIndex, Type.Missing] as Microsoft.Office.Interop.Excel.Range;
                  try {
                    row.ClearContents();
                  } catch {
                    Common.Messages.ShowWarning(e.ProgressFormWindow, AddinImages.merge_cells_all_16_64, Templates.Localization.messages.ErrorSelectedRange, Localization.strings.ProductNameShort);
                    return;
                  } finally {
                    Common.obdelixUtils.ReleaseComObject(row);
                  }
                }

                // If the plain write fails, the text is written again with a leading apostrophe so
                // that Excel stores it as text.
                try {
                  (destinationCell as Microsoft.Office.Interop.Excel.Range).Value2= sresult;
                  removeBackup = false;
                } catch {
                  if (destinationCell is Microsoft.Office.Interop.Excel.Range) {
                    (destinationCell as Microsoft.Office.Interop.Excel.Range).Value2 = "'" + sresult;
                    removeBackup = false;
                  }
                }

                if (this.checkBoxWrapText.Checked) {
                  (destinationCell as Microsoft.Office.Interop.Excel.Range).WrapText = true;
                }
              }

              // Once all rows are done, the rows are auto-fitted and Merge(true) merges each row
              // of the area separately.
              if ((!e.Cancel) && this.checkBoxMerge.Checked) {
                Microsoft.Office.Interop.Excel.Range _rows = area.Rows;
                _rows.AutoFit();
                obdelixUtils.ReleaseComObject(_rows);

                area.Merge(true);
              }
              
              break;
            // Direction 1 joins each column's cells top to bottom. Cells are cleared as soon as
            // they are read.
            case 1:
              for (int columnIndex = 1; columnIndex <= columnCount; columnIndex++) {
                sresult = string.Empty;
                for (int rowIndex = 1; rowIndex <= rowCount; rowIndex++) {

                  if (e.Cancel) {
                    break;
                  }

                  Microsoft.Office.Interop.Excel.Range cell = area.Cells[rowIndex, columnIndex] as Microsoft.Office.Interop.Excel.Range;

                  string cellText = cell.Text.ToString();

                  if (!obdelixRangeUtils.IsMergedCell(cell) || !string.IsNullOrEmpty(cellText)) {
                    if (!(this.checkBoxIgnoreEmptyCells.Checked && string.IsNullOrEmpty(cellText)))  {
                      if (this.checkBoxIgnoreEmptyCells.Checked) {
                        if (string.IsNullOrEmpty(sresult)) {
                          sresult = cellText;
                        } else {
                          sresult = sresult + delimiter + cellText;
                        }
                      } else { 
                        if (rowIndex == 1) {
                          sresult = cellText;
                        } else {
                          sresult = sresult + delimiter + cellText;
                        }
                      }

                      if (this.checkBoxClear.Checked) {
                        // For a merged cell, the whole MergeArea is cleared, because Excel does
                        // not allow clearing only part of a merged block.
                        if (!Convert.ToBoolean(cell.MergeCells)) {
                          try {
                            cell.ClearContents();
                          } catch {
                            Common.Messages.ShowWarning(e.ProgressFormWindow, AddinImages.merge_cells_all_16_64, Templates.Localization.messages.ErrorSelectedRange, Localization.strings.ProductNameShort);
                            return;
                          }                        
                        } else {
                          try {
                            Microsoft.Office.Interop.Excel.Range c = cell.MergeArea;
                            try {
                              c.ClearContents();
                            } finally {
                              if (c != null) {
                                Marshal.ReleaseComObject(c);
                              }
                            }
                          } catch {
                            Common.Messages.ShowWarning(e.ProgressFormWindow, AddinImages.merge_cells_all_16_64, Templates.Localization.messages.ErrorSelectedRange, Localization.strings.ProductNameShort);
                            return;
                          }
                        }
                        removeBackup = false;
                      }
                    }
                  }

                  e.UpdatePosition();
                  Common.obdelixUtils.ReleaseComObject(cell);
                }

                // The break above leaves only the row loop, so cancellation is checked again here
                // to leave the column loop.
                if (e.Cancel) {
                  break;
                }

                // With Merge on, the column of the area is merged before the write and the result
                // goes to its top cell. Otherwise method 0 picks the top row and method 1 the
                // bottom row.
                if (this.checkBoxMerge.Checked) {
                  (area.Columns[columnIndex, Type.Missing] as Microsoft.Office.Interop.Excel.Range).Merge(false);
                  removeBackup = false;

                  destinationCell = area[1, columnIndex];
                } 
                else {
                  switch(this.comboBoxMethod.SelectedIndex) {
                    case 0:
                      destinationCell = area[1, columnIndex];
                      break;
                    case 1:
                      destinationCell = area[obdelixRangeUtils.RowsCount(area), columnIndex];
                      break;
                  }
                }

                try {
                  (destinationCell as Microsoft.Office.Interop.Excel.Range).Value2 = sresult;
                  removeBackup = false;
                } catch {
                  if (destinationCell is Microsoft.Office.Interop.Excel.Range) {
                    (destinationCell as Microsoft.Office.Interop.Excel.Range).Value2 = "'" + sresult;
                    removeBackup = false;
                  }
                }

                if (this.checkBoxWrapText.Checked) {
                  (destinationCell as Microsoft.Office.Interop.Excel.Range).WrapText = true;
                }
              }
              break;
            // Direction 2 builds one string per area in row-major order. For example, A1=a, B1=b,
            // A2=c, B2=d with separator "," gives "a,b,c,d". The result is written after both
            // loops.
            case 2:
              sresult = string.Empty;
              for (int rowIndex = 1; rowIndex <= rowCount; rowIndex++)
              {
                for (int columnIndex = 1; columnIndex <= columnCount; columnIndex++)
                {

                  if (e.Cancel)
                  {
                    break;
                  }

                  Microsoft.Office.Interop.Excel.Range cell = area.Cells[rowIndex, columnIndex] as Microsoft.Office.Interop.Excel.Range;

                  string cellText = cell.Text.ToString();

                  if (!obdelixRangeUtils.IsMergedCell(cell) || !string.IsNullOrEmpty(cellText)) {
                    if ( !(this.checkBoxIgnoreEmptyCells.Checked && string.IsNullOrEmpty(cellText)) ) {
                      if (this.checkBoxIgnoreEmptyCells.Checked) {
                        if (string.IsNullOrEmpty(sresult)) {
                          sresult = cellText;
                        } else {
                          sresult = sresult + delimiter + cellText;
                        }
                      } else {
                        if (columnIndex == 1 && rowIndex == 1) {
                          sresult = cellText;
                        } else {
                          sresult = sresult + delimiter + cellText;
                        }
                      }
                      
                      if (this.checkBoxClear.Checked) {
                        try {
                          if (!obdelixRangeUtils.IsMergedCell(cell)) {
                            cell.ClearContents();
                          } else {
                            Microsoft.Office.Interop.Excel.Range mergeArea = cell.MergeArea;
                            try {
                              mergeArea.ClearContents();
                            } finally {
                              if (mergeArea != null) {
                                Marshal.ReleaseComObject(mergeArea);
                              }
                            }
                          }
                          removeBackup = false;
                        } catch {
                          Common.Messages.ShowWarning(e.ProgressFormWindow, AddinImages.merge_cells_all_16_64, Templates.Localization.messages.ErrorSelectedRange, Localization.strings.ProductNameShort);
                          return;
                        }
                      }
                    }
                  }

                  e.UpdatePosition();
                  Common.obdelixUtils.ReleaseComObject(cell);
                }

                if (e.Cancel) {
                  break;
                }
              }
              break;
          }

          if (e.Cancel) {
            break;
          }

          // For direction 2 with Merge on, the whole area becomes one merged cell.
          if (this.checkBoxMerge.Checked && this.comboBoxDirection.SelectedIndex == 2) {
            area.Merge(false);
          }

          // With several areas, the destination is a corner of the current area. With one area,
          // the corner is taken from the selection, which holds the same cells.
          if (this.comboBoxDirection.SelectedIndex == 2) {
            if (areaCount > 1) {
              if (this.checkBoxMerge.Checked) {
                destinationCell = area[1, 1];
              } else { 
                switch(this.comboBoxMethod.SelectedIndex)
                {
                  case 0:
                    destinationCell = area[1, 1];
                    break;
                  case 1:
                    destinationCell = area[1, obdelixRangeUtils.ColumnsCount(area)];
                    break;
                  case 2:
                    destinationCell = area[obdelixRangeUtils.RowsCount(area), 1];
                    break;
                  case 3:
                    destinationCell = area[obdelixRangeUtils.RowsCount(area), obdelixRangeUtils.ColumnsCount(area)];
                    break;
                }
              }
            } else {
              if (this.checkBoxMerge.Checked) {
                if (e.Cancel) {
                  return;
                }
                workSheet.get_Range(area.Cells[1, 1], area.Cells[obdelixRangeUtils.RowsCount(area), obdelixRangeUtils.ColumnsCount(area)]).Merge(false);
                
                destinationCell = area[1, 1];
              } else { 
                switch(this.comboBoxMethod.SelectedIndex)
                {
                  case 0:
                    destinationCell = selection[1, 1];
                    break;
                  case 1:
                    destinationCell = selection[1, obdelixRangeUtils.ColumnsCount(selection)];
                    break;
                  case 2:
                    destinationCell = selection[obdelixRangeUtils.RowsCount(selection), 1];
                    break;
                  case 3:
                    destinationCell = selection[obdelixRangeUtils.RowsCount(selection), obdelixRangeUtils.ColumnsCount(selection)];
                    break;
                }
              }
            }

            try {
              (destinationCell as Microsoft.Office.Interop.Excel.Range).Value2 = sresult;
              removeBackup = false;
            } catch {
              if (destinationCell is Microsoft.Office.Interop.Excel.Range) {
                (destinationCell as Microsoft.Office.Interop.Excel.Range).Value2 = "'" + sresult;
                removeBackup = false;
              }
            }

            // The joined text is reset so the next area starts with an empty string.
            sresult = string.Empty;

            if (this.checkBoxWrapText.Checked) {
              (destinationCell as Microsoft.Office.Interop.Excel.Range).WrapText = true;
            }
          }

          Common.obdelixUtils.ReleaseComObject(areaEntire);
          Common.obdelixUtils.ReleaseComObject(areaFocus);
          Common.obdelixUtils.ReleaseComObject(area);
        }
      } finally {
        // Assigning null releases the last destination cell through the setter. The form is closed
        // on the way out, which raises FormClosing and saves the settings.
        destinationCell = null;
        Common.obdelixUtils.ReleaseComObject(workSheet);
        Common.obdelixUtils.ReleaseComObject(selection);
        Common.obdelixUtils.ReleaseComObject(dataRange);
        Common.obdelixUtils.ReleaseComObject(area);

        // Restore previous state
        this.ExcelApp.ScreenUpdating = oldScreenUpdating;
        this.Close();
      }
    }
    /// <summary>
    /// Checking Merge remembers the user's Clear choice, forces Clear on and locks it. Unchecking
    /// Merge unlocks Clear and puts the remembered choice back.
    /// </summary>
    private void onCheckBoxMerge_CheckedChanged(object sender, EventArgs e) {
      if (checkBoxMerge.Checked) {
        clearIsChecked = checkBoxClear.Checked;
        checkBoxClear.Checked = true;
        checkBoxClear.Enabled = false;
      } else {
        checkBoxClear.Enabled = true;
        checkBoxClear.Checked = clearIsChecked;
      }
    }
    private void on_FormClosing(object sender, FormClosingEventArgs e) {
      this.registrySave();
    }
    /// <summary>
    /// Each predefined delimiter in turn rewrites its display text within the combo text into its
    /// actual delimiter characters.
    /// </summary>
    private string getSeparator() {
      string separatorString = this.comboBoxSeparator.Text;

      foreach (var delimiter in this.ValueDelimiters) {
        separatorString = delimiter.ReplaceTextWithDelimiter(separatorString);
      }

      return separatorString;
    }
    /// <summary>
    /// Predefined delimiters always come first, followed by any user entries in the order given. A
    /// null user list leaves only the predefined items.
    /// </summary>
    private void fillSeparatorComboBoxItems(ObroVik.AddIns.ObdelixControls.ComboBox comboBox, IEnumerable<string> userSeparators = null) {
      var comboBoxItems = comboBox.Items;

      comboBoxItems.Clear();
      comboBoxItems.AddRange(this.ValueDelimiters);

      if (userSeparators != null) {
        foreach (var separator in userSeparators) {
          comboBoxItems.Add(separator);
        }
      }
    }
    /// <summary>
    /// Returns every item that is not a ValueDelimiter, as a string, in list order. These are the
    /// entries the user typed.
    /// </summary>
    private static string[] getUserSeparatorsFromComboboxItems(ObroVik.AddIns.ObdelixControls.ComboBox combobox) {
      var comboBoxItems = combobox.Items;
      List<string> result = new List<string>();
      foreach (var item in comboBoxItems) {
        if (!(item is ValueDelimiter)) {
          result.Add(item.ToString());
        }
      }

      return result.ToArray();
    }
    /// <summary>
    /// The check is case-insensitive against every item's text, and a value equal to the space
    /// delimiter's Delimiter is not added. With 5 predefined and 6 user items (11 in all), the
    /// first user item at index 5 is removed before adding, so the list stays at 11.
    /// </summary>
    private bool addValueToSeparatorComboboxItems(ObroVik.AddIns.ObdelixControls.ComboBox comboBox, string value) {
      if (string.IsNullOrEmpty(value)) {
        return false;
      }

      bool itemWasAdded = false;

      var comboBoxItems = comboBox.Items; 
      var loweredItems = new List<string>();
      foreach (var item in comboBoxItems) {
        loweredItems.Add(item.ToString().ToLowerInvariant());
      }

      var loweredValue = value.ToLowerInvariant();

      if (!loweredItems.Contains(loweredValue) && ValueDelimiter.DelimiterSpace.Delimiter != value) {
        if (comboBoxItems.Count > 10 && this.ValueDelimiters.Count < comboBoxItems.Count) {
          comboBoxItems.RemoveAt(this.ValueDelimiters.Count);
        }

        comboBoxItems.Add(value);
        itemWasAdded = true;
      }

      return itemWasAdded;
    }
    /// <summary>
    /// Alt+Enter inserts the line-break delimiter's string and Space inserts the space delimiter's
    /// string at the caret. For example, with text "ab" and the caret at 1, a string of length n
    /// leaves the caret at 1 + n. The key is suppressed so it is not processed again.
    /// </summary>
    private void onComboBoxSeparator_KeyDown(object sender, KeyEventArgs e) {
      string _char = null;
      
      if (e.Alt && e.KeyCode == Keys.Return) {
        _char = ValueDelimiter.DelimiterLineBreak.ToString();
      } else if (e.KeyCode == Keys.Space) {
        _char = ValueDelimiter.DelimiterSpace.ToString();
      }

      if (!string.IsNullOrEmpty(_char)) {
        var delimiterValue = comboBoxSeparator.Text;
        var selectionStart = comboBoxSeparator.InnerTextBox.SelectionStart;
        comboBoxSeparator.Text = delimiterValue.Insert(selectionStart, _char);
        comboBoxSeparator.InnerTextBox.SelectionStart = selectionStart + _char.Length;
        e.Handled = true;
        e.SuppressKeyPress = true;
      }
    }
    /// <summary>
    /// Focuses OK and then runs the licence check, which may show its message inside this form.
    /// </summary>
    private void on_Shown(object sender, System.EventArgs e) {
      this.mainTemplate.ButtonOK.Focus();
      var threadInfoCheck = new ObdelixThreadInfoCheck(true);
      threadInfoCheck.Execute(Consts.GetThreadInfoProperties(), ObdelixThreadInfoCheck.DialogueMode.ShowNagInForm, DisplayModeParameters.Instance, true);
    }
    /// <summary>
    /// When the form closes with a Cancel result, the selection controller restores the range it
    /// started with.
    /// </summary>
    private void on_FormClosed(object sender, FormClosedEventArgs e) {
      if (this.DialogResult == DialogResult.Cancel) {
        this.selectRangeController.RestoreStartRange();
      }
    }
    /// <summary>
    /// The help topic follows the direction index, and any index other than 0 or 1 opens the cells
    /// topic.
    /// </summary>
    private void onMainTemplate_ObdelixHelpClick(object sender, System.EventArgs e) {
      if (comboBoxDirection.SelectedIndex == 0) {
        obdelixHtmlHelp.ShowHelpWithHostVersion(Localization.strings.ProductHelpLinkColumns, string.Empty);
      } else if (comboBoxDirection.SelectedIndex == 1) {
        obdelixHtmlHelp.ShowHelpWithHostVersion(Localization.strings.ProductHelpLinkRows, string.Empty);
      } else {
        obdelixHtmlHelp.ShowHelpWithHostVersion(Localization.strings.ProductHelpLinkCells, string.Empty);
      }
    }

    #endregion

    /// <summary>
    /// Merge is unchecked and disabled when the new range is not empty and contains a table.
    /// Enabling it again does not re-check it.
    /// </summary>
    private void onSelectRangeController_ItemAddressChanged(object sender, AddressChangedEventArgs e) {
      bool mergeEnabled = true;

      if (!e.Item.IsEmptyRange() && e.Item.SelectedRange.HasTable()) {
        mergeEnabled = false;
      }

      if (this.checkBoxMerge.Checked && !mergeEnabled) {
        this.checkBoxMerge.Checked = false;
      }

      this.checkBoxMerge.Enabled = mergeEnabled;
    }
  }
}
