namespace ObroVik.AddIns.xlMergeCellsWizard {
  partial class mainForm {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(mainForm));
      this.mainTemplate = new ObroVik.AddIns.Templates.OptionsTemplate();
      this.panelMain = new ObroVik.AddIns.ObdelixControls.Panel();
      this.infoTipDirection = new ObroVik.AddIns.ObdelixControls.InfoTip();
      this.labelDirection = new ObroVik.AddIns.ObdelixControls.Label();
      this.comboBoxSeparator = new ObroVik.AddIns.ObdelixControls.ComboBox();
      this.labelSeparator = new ObroVik.AddIns.ObdelixControls.Label();
      this.comboBoxMethod = new ObroVik.AddIns.ObdelixControls.ComboBox();
      this.labelMethod = new ObroVik.AddIns.ObdelixControls.Label();
      this.comboBoxDirection = new ObroVik.AddIns.ObdelixControls.ComboBox();
      this.checkBoxBackup = new ObroVik.AddIns.ObdelixControls.CheckBoxBackup();
      this.lineCenter = new ObroVik.AddIns.ObdelixControls.LineSeparator();
      this.lineTop = new ObroVik.AddIns.ObdelixControls.LineSeparator();
      this.labelSelectRange = new ObroVik.AddIns.ObdelixControls.Label();
      this.textBoxRange = new ObroVik.AddIns.ObdelixControls.TextBox();
      this.checkBoxWrapText = new ObroVik.AddIns.ObdelixControls.CheckBox();
      this.checkBoxIgnoreEmptyCells = new ObroVik.AddIns.ObdelixControls.CheckBox();
      this.checkBoxClear = new ObroVik.AddIns.ObdelixControls.CheckBox();
      this.checkBoxMerge = new ObroVik.AddIns.ObdelixControls.CheckBox();
      this.selectRangeController = new ObroVik.AddIns.Controllers.SelectRangeController();
      this.selectRangeControllerItem = new ObroVik.AddIns.Controllers.SelectRangeControllerItem();
      this.mainTemplate.InnerPanel.SuspendLayout();
      this.panelMain.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainTemplate
      // 
      this.mainTemplate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      // 
      // 
      // 
      this.mainTemplate.BottomPanel.AdditionalLeftIndent = 0;
      this.mainTemplate.BottomPanel.AutoCheckThreatInfo = true;
      this.mainTemplate.BottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.mainTemplate.BottomPanel.Location = new System.Drawing.Point(0, 345);
      this.mainTemplate.BottomPanel.Name = "panelControl";
      this.mainTemplate.BottomPanel.NeverShowActivateButton = false;
      this.mainTemplate.BottomPanel.ShowAboutButton = true;
      this.mainTemplate.BottomPanel.ShowActivateButton = true;
      this.mainTemplate.BottomPanel.ShowBarMenu = true;
      this.mainTemplate.BottomPanel.ShowCollectionHelp = false;
      this.mainTemplate.BottomPanel.ShowF1Button = true;
      this.mainTemplate.BottomPanel.ShowHelpButton = true;
      this.mainTemplate.BottomPanel.ShowHomeButton = false;
      this.mainTemplate.BottomPanel.ShowLogoButton = false;
      this.mainTemplate.BottomPanel.ShowNoticeButton = false;
      this.mainTemplate.BottomPanel.ShowOptionsButton = false;
      this.mainTemplate.BottomPanel.ShowSupportButton = true;
      this.mainTemplate.BottomPanel.Size = new System.Drawing.Size(374, 51);
      this.mainTemplate.BottomPanel.TabIndex = 5;
      this.mainTemplate.BottomPanel.ThreadInfoProperties = null;
      this.mainTemplate.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainTemplate.EnableOkButton = true;
      this.mainTemplate.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      // 
      // mainTemplate.InnerPanel
      // 
      this.mainTemplate.InnerPanel.Controls.Add(this.panelMain);
      this.mainTemplate.InnerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
      this.mainTemplate.InnerPanel.Location = new System.Drawing.Point(0, 0);
      this.mainTemplate.InnerPanel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.mainTemplate.InnerPanel.Name = "Panel";
      this.mainTemplate.InnerPanel.PanelType = ObroVik.AddIns.ObdelixControls.PanelType.CustomSettings;
      this.mainTemplate.InnerPanel.Size = new System.Drawing.Size(374, 345);
      this.mainTemplate.InnerPanel.TabIndex = 14;
      this.mainTemplate.Location = new System.Drawing.Point(0, 0);
      this.mainTemplate.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
      this.mainTemplate.Name = "mainTemplate";
      this.mainTemplate.ShowAboutButton = true;
      this.mainTemplate.ShowActivateButton = true;
      this.mainTemplate.ShowBarMenu = true;
      this.mainTemplate.ShowCancelButton = true;
      this.mainTemplate.ShowHelpButton = true;
      this.mainTemplate.ShowLogoButton = false;
      this.mainTemplate.ShowNoticeButton = false;
      this.mainTemplate.ShowOptionsButton = false;
      this.mainTemplate.ShowSupportButton = true;
      this.mainTemplate.Size = new System.Drawing.Size(374, 396);
      this.mainTemplate.TabIndex = 0;
      this.mainTemplate.Tag = "http://www.vendor.example/purchase/index.php?r1=purchase&r2=mcw&r3=nag";
      this.mainTemplate.TextOkButton = "Merge";
      this.mainTemplate.ThreadInfoProperties = null;
      this.mainTemplate.ObdelixOkClick += new ObroVik.AddIns.Templates.OptionsTemplate.ClickEventHandler(this.onButtonOK_Click);
      this.mainTemplate.ObdelixCancelClick += new ObroVik.AddIns.Templates.OptionsTemplate.ClickEventHandler(this.onButtonCancel_Click);
      // 
      // panelMain
      // 
      this.panelMain.Controls.Add(this.infoTipDirection);
      this.panelMain.Controls.Add(this.comboBoxSeparator);
      this.panelMain.Controls.Add(this.labelSeparator);
      this.panelMain.Controls.Add(this.comboBoxMethod);
      this.panelMain.Controls.Add(this.labelDirection);
      this.panelMain.Controls.Add(this.labelMethod);
      this.panelMain.Controls.Add(this.comboBoxDirection);
      this.panelMain.Controls.Add(this.lineCenter);
      this.panelMain.Controls.Add(this.lineTop);
      this.panelMain.Controls.Add(this.labelSelectRange);
      this.panelMain.Controls.Add(this.checkBoxBackup);
      this.panelMain.Controls.Add(this.textBoxRange);
      this.panelMain.Controls.Add(this.checkBoxWrapText);
      this.panelMain.Controls.Add(this.checkBoxIgnoreEmptyCells);
      this.panelMain.Controls.Add(this.checkBoxClear);
      this.panelMain.Controls.Add(this.checkBoxMerge);
      this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelMain.Location = new System.Drawing.Point(0, 0);
      this.panelMain.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
      this.panelMain.Name = "panelMain";
      this.panelMain.PanelType = ObroVik.AddIns.ObdelixControls.PanelType.Common;
      this.panelMain.Size = new System.Drawing.Size(374, 345);
      this.panelMain.TabIndex = 2;
      // 
      // infoTipDirection
      // 
      this.infoTipDirection.AutoSize = true;
      this.infoTipDirection.BindControl = this.labelDirection;
      this.infoTipDirection.InfoTipType = ObroVik.AddIns.ObdelixControls.InfoTipType.QuestionMark;
      this.infoTipDirection.Location = new System.Drawing.Point(104, 80);
      this.infoTipDirection.Name = "infoTipDirection";
      this.infoTipDirection.ShowTopLeft = false;
      this.infoTipDirection.Size = new System.Drawing.Size(16, 16);
      this.infoTipDirection.SuperTipImage = global::ObroVik.AddIns.xlMergeCellsWizard.TooltipRes.merge_rows;
      this.infoTipDirection.TabIndex = 155;
      this.infoTipDirection.TabStop = false;
      // 
      // labelDirection
      // 
      this.labelDirection.AutoSize = true;
      this.labelDirection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.labelDirection.LabelType = ObroVik.AddIns.ObdelixControls.LabelType.BoldStyle;
      this.labelDirection.Location = new System.Drawing.Point(18, 80);
      this.labelDirection.Name = "labelDirection";
      this.labelDirection.Size = new System.Drawing.Size(82, 15);
      this.labelDirection.TabIndex = 152;
      this.labelDirection.Text = "What to merge:";
      // 
      // comboBoxSeparator
      // 
      this.comboBoxSeparator.AllowOnlyNumbers = false;
      this.comboBoxSeparator.AllowPopupWhenTextChanged = true;
      this.comboBoxSeparator.AutoResetErrorMode = true;
      this.comboBoxSeparator.DescriptionWidthPercent = 65;
      this.comboBoxSeparator.ErrorMode = default(ObroVik.AddIns.ObdelixControls.TextBoxErrorMode);
      this.comboBoxSeparator.IsDropDown = false;
      this.comboBoxSeparator.IsSymbolsTyping = false;
      this.comboBoxSeparator.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxSeparator.Items")));
      this.comboBoxSeparator.Location = new System.Drawing.Point(133, 112);
      this.comboBoxSeparator.MaxLength = 32767;
      this.comboBoxSeparator.MaxPopupItemsCount = 10;
      this.comboBoxSeparator.Name = "comboBoxSeparator";
      this.comboBoxSeparator.PasswordChar = '\0';
      this.comboBoxSeparator.Placeholder = null;
      this.comboBoxSeparator.SelectedIndex = -1;
      this.comboBoxSeparator.ShowDescription = false;
      this.comboBoxSeparator.ShowDropButton = true;
      this.comboBoxSeparator.Size = new System.Drawing.Size(224, 24);
      this.comboBoxSeparator.TabIndex = 2;
      this.comboBoxSeparator.UseDefaultStyle = true;
      this.comboBoxSeparator.Value = "";
      this.comboBoxSeparator.KeyDown += new System.Windows.Forms.KeyEventHandler(this.onComboBoxSeparator_KeyDown);
      // 
      // labelSeparator
      // 
      this.labelSeparator.AutoSize = true;
      this.labelSeparator.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.labelSeparator.LabelType = ObroVik.AddIns.ObdelixControls.LabelType.BoldStyle;
      this.labelSeparator.Location = new System.Drawing.Point(18, 116);
      this.labelSeparator.Name = "labelSeparator";
      this.labelSeparator.Size = new System.Drawing.Size(110, 15);
      this.labelSeparator.TabIndex = 154;
      this.labelSeparator.Text = "Separate values with:";
      // 
      // comboBoxMethod
      // 
      this.comboBoxMethod.AllowOnlyNumbers = false;
      this.comboBoxMethod.AllowPopupWhenTextChanged = true;
      this.comboBoxMethod.AutoResetErrorMode = true;
      this.comboBoxMethod.DescriptionWidthPercent = 65;
      this.comboBoxMethod.ErrorMode = default(ObroVik.AddIns.ObdelixControls.TextBoxErrorMode);
      this.comboBoxMethod.IsDropDown = true;
      this.comboBoxMethod.IsSymbolsTyping = false;
      this.comboBoxMethod.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxMethod.Items")));
      this.comboBoxMethod.Location = new System.Drawing.Point(133, 148);
      this.comboBoxMethod.MaxLength = 32767;
      this.comboBoxMethod.MaxPopupItemsCount = 10;
      this.comboBoxMethod.Name = "comboBoxMethod";
      this.comboBoxMethod.PasswordChar = '\0';
      this.comboBoxMethod.Placeholder = null;
      this.comboBoxMethod.SelectedIndex = -1;
      this.comboBoxMethod.ShowDescription = false;
      this.comboBoxMethod.ShowDropButton = true;
      this.comboBoxMethod.Size = new System.Drawing.Size(224, 24);
      this.comboBoxMethod.TabIndex = 3;
      this.comboBoxMethod.UseDefaultStyle = true;
      this.comboBoxMethod.Value = "";
      // 
      // labelMethod
      // 
      this.labelMethod.AutoSize = true;
      this.labelMethod.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.labelMethod.LabelType = ObroVik.AddIns.ObdelixControls.LabelType.BoldStyle;
      this.labelMethod.Location = new System.Drawing.Point(18, 152);
      this.labelMethod.Name = "labelMethod";
      this.labelMethod.Size = new System.Drawing.Size(102, 15);
      this.labelMethod.TabIndex = 153;
      this.labelMethod.Text = "Place the results to:";
      // 
      // comboBoxDirection
      // 
      this.comboBoxDirection.AllowOnlyNumbers = false;
      this.comboBoxDirection.AllowPopupWhenTextChanged = true;
      this.comboBoxDirection.AutoResetErrorMode = true;
      this.comboBoxDirection.DescriptionWidthPercent = 65;
      this.comboBoxDirection.ErrorMode = default(ObroVik.AddIns.ObdelixControls.TextBoxErrorMode);
      this.comboBoxDirection.IsDropDown = true;
      this.comboBoxDirection.IsSymbolsTyping = false;
      this.comboBoxDirection.Items = ((System.Collections.Generic.List<object>)(resources.GetObject("comboBoxDirection.Items")));
      this.comboBoxDirection.Location = new System.Drawing.Point(133, 76);
      this.comboBoxDirection.MaxLength = 32767;
      this.comboBoxDirection.MaxPopupItemsCount = 10;
      this.comboBoxDirection.Name = "comboBoxDirection";
      this.comboBoxDirection.PasswordChar = '\0';
      this.comboBoxDirection.Placeholder = null;
      this.comboBoxDirection.SelectedIndex = -1;
      this.comboBoxDirection.ShowDescription = false;
      this.comboBoxDirection.ShowDropButton = true;
      this.comboBoxDirection.Size = new System.Drawing.Size(224, 24);
      this.comboBoxDirection.TabIndex = 1;
      this.comboBoxDirection.UseDefaultStyle = true;
      this.comboBoxDirection.Value = "";
      this.comboBoxDirection.SelectedIndexChanged += new System.EventHandler(this.onComboBoxDirection_SelectedIndexChanged);
      // 
      // checkBoxBackup
      // 
      this.checkBoxBackup.Action = ObroVik.AddIns.ObdelixControls.AutoBackupActions.Manual;
      this.checkBoxBackup.Checked = false;
      this.checkBoxBackup.EnableWorkbookAutoBackup = true;
      this.checkBoxBackup.Location = new System.Drawing.Point(17, 311);
      this.checkBoxBackup.Name = "checkBoxBackup";
      this.checkBoxBackup.Size = new System.Drawing.Size(81, 19);
      this.checkBoxBackup.TabIndex = 8;
      this.checkBoxBackup.Text = "Create a backup copy of the worksheet";
      // 
      // lineCenter
      // 
      this.lineCenter.Location = new System.Drawing.Point(12, 185);
      this.lineCenter.Name = "lineCenter";
      this.lineCenter.Size = new System.Drawing.Size(350, 1);
      this.lineCenter.TabIndex = 13;
      this.lineCenter.TabStop = false;
      this.lineCenter.UseDefaultStyle = true;
      // 
      // lineTop
      // 
      this.lineTop.Location = new System.Drawing.Point(6, 59);
      this.lineTop.Name = "lineTop";
      this.lineTop.Size = new System.Drawing.Size(362, 1);
      this.lineTop.TabIndex = 12;
      this.lineTop.TabStop = false;
      this.lineTop.UseDefaultStyle = true;
      // 
      // labelSelectRange
      // 
      this.labelSelectRange.AutoSize = true;
      this.labelSelectRange.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.labelSelectRange.LabelType = ObroVik.AddIns.ObdelixControls.LabelType.BoldStyle;
      this.labelSelectRange.Location = new System.Drawing.Point(18, 24);
      this.labelSelectRange.Name = "labelSelectRange";
      this.labelSelectRange.Size = new System.Drawing.Size(94, 15);
      this.labelSelectRange.TabIndex = 8;
      this.labelSelectRange.Text = "Select your range:";
      // 
      // textBoxRange
      // 
      this.textBoxRange.AllowOnlyNumbers = false;
      this.textBoxRange.AutoResetErrorMode = true;
      this.textBoxRange.AutoScroll = false;
      this.textBoxRange.ErrorMode = default(ObroVik.AddIns.ObdelixControls.TextBoxErrorMode);
      this.textBoxRange.Location = new System.Drawing.Point(133, 20);
      this.textBoxRange.MaxLength = 32767;
      this.textBoxRange.Multiline = false;
      this.textBoxRange.Name = "textBoxRange";
      this.textBoxRange.NullValue = null;
      this.textBoxRange.PasswordChar = '\0';
      this.textBoxRange.Placeholder = null;
      this.textBoxRange.ReadOnly = false;
      this.textBoxRange.ShortcutsEnabled = true;
      this.textBoxRange.ShowButtonsOnlyFocused = false;
      this.textBoxRange.Size = new System.Drawing.Size(224, 24);
      this.textBoxRange.TabIndex = 0;
      this.textBoxRange.UseDefaultStyle = true;
      // 
      // checkBoxWrapText
      // 
      this.checkBoxWrapText.AutoSize = true;
      this.checkBoxWrapText.Location = new System.Drawing.Point(17, 274);
      this.checkBoxWrapText.Name = "checkBoxWrapText";
      this.checkBoxWrapText.Size = new System.Drawing.Size(71, 19);
      this.checkBoxWrapText.TabIndex = 7;
      this.checkBoxWrapText.Text = "Wrap text";
      this.checkBoxWrapText.UseDefaultStyle = true;
      // 
      // checkBoxIgnoreEmptyCells
      // 
      this.checkBoxIgnoreEmptyCells.AutoSize = true;
      this.checkBoxIgnoreEmptyCells.Location = new System.Drawing.Point(17, 250);
      this.checkBoxIgnoreEmptyCells.Name = "checkBoxIgnoreEmptyCells";
      this.checkBoxIgnoreEmptyCells.Size = new System.Drawing.Size(106, 19);
      this.checkBoxIgnoreEmptyCells.TabIndex = 6;
      this.checkBoxIgnoreEmptyCells.Text = "Skip empty cells";
      this.checkBoxIgnoreEmptyCells.UseDefaultStyle = true;
      // 
      // checkBoxClear
      // 
      this.checkBoxClear.AutoSize = true;
      this.checkBoxClear.Location = new System.Drawing.Point(17, 202);
      this.checkBoxClear.Name = "checkBoxClear";
      this.checkBoxClear.Size = new System.Drawing.Size(203, 19);
      this.checkBoxClear.TabIndex = 4;
      this.checkBoxClear.Text = "Clear the contents of selected cells";
      this.checkBoxClear.UseDefaultStyle = true;
      // 
      // checkBoxMerge
      // 
      this.checkBoxMerge.AutoSize = true;
      this.checkBoxMerge.Location = new System.Drawing.Point(17, 226);
      this.checkBoxMerge.Name = "checkBoxMerge";
      this.checkBoxMerge.Size = new System.Drawing.Size(183, 19);
      this.checkBoxMerge.TabIndex = 5;
      this.checkBoxMerge.Text = "Merge all areas in the selection";
      this.checkBoxMerge.UseDefaultStyle = true;
      this.checkBoxMerge.CheckedChanged += new System.EventHandler(this.onCheckBoxMerge_CheckedChanged);
      // 
      // selectRangeController
      // 
      this.selectRangeController.IsSelectionManagerOnlyForFocused = false;
      this.selectRangeController.Items.Add(this.selectRangeControllerItem);
      this.selectRangeController.MessagesTitle = null;
      this.selectRangeController.ParentForm = this;
      this.selectRangeController.ItemAddressChanged += new ObroVik.AddIns.Controllers.AddressChangedEventHandler(this.onSelectRangeController_ItemAddressChanged);
      // 
      // selectRangeControllerItem
      // 
      this.selectRangeControllerItem.AddressOptions.Absolute = false;
      this.selectRangeControllerItem.AddressOptions.External = false;
      this.selectRangeControllerItem.AddressOptions.ShowBookName = true;
      this.selectRangeControllerItem.ExternalAddressOptions.Absolute = false;
      this.selectRangeControllerItem.ExternalAddressOptions.External = true;
      this.selectRangeControllerItem.ExternalAddressOptions.ShowBookName = true;
      this.selectRangeControllerItem.ExternalSheetAddressOptions.Absolute = false;
      this.selectRangeControllerItem.ExternalSheetAddressOptions.External = true;
      this.selectRangeControllerItem.ExternalSheetAddressOptions.ShowBookName = false;
      this.selectRangeControllerItem.IsInitial = true;
      this.selectRangeControllerItem.RangeEditor = this.textBoxRange;
      this.selectRangeControllerItem.SelectOptions.AllowMultiareas = true;
      this.selectRangeControllerItem.SelectOptions.AutoDetectHeader = false;
      this.selectRangeControllerItem.SelectOptions.AutoExpand = true;
      this.selectRangeControllerItem.SelectOptions.AutoSelect = true;
      this.selectRangeControllerItem.SelectOptions.CropAfterSelect = false;
      this.selectRangeControllerItem.SelectOptions.CropOnlyEntireRowOrColumn = false;
      this.selectRangeControllerItem.SelectOptions.CropUsedDataRange = true;
      this.selectRangeControllerItem.SelectOptions.ExpandIntoSheetUsedRange = false;
      this.selectRangeControllerItem.SelectOptions.NullNotIntersectedUsedRange = false;
      this.selectRangeControllerItem.SelectOptions.OneCell = false;
      this.selectRangeControllerItem.SelectOptions.OneColumn = false;
      this.selectRangeControllerItem.SelectOptions.OnlyCurrentSheet = false;
      this.selectRangeControllerItem.SelectOptions.OnlyCurrentWorkbook = false;
      this.selectRangeControllerItem.SelectOptions.RangeDialogText = null;
      this.selectRangeControllerItem.SelectOptions.RangeDialogTitle = null;
      this.selectRangeControllerItem.SelectOptions.SelectionChangeEventEnabled = true;
      this.selectRangeControllerItem.SelectRangeIfDialogCancelled = true;
      this.selectRangeControllerItem.SelectRangeOnFocus = true;
      this.selectRangeControllerItem.ShowButtonsOnlyFocused = false;
      this.selectRangeControllerItem.ShowExpandRangeButton = true;
      this.selectRangeControllerItem.ShowSelectRangeButton = true;
      this.selectRangeControllerItem.ValidateOnTextChanged = true;
      this.selectRangeControllerItem.ValidateOptions.AllowDates = false;
      this.selectRangeControllerItem.ValidateOptions.AllowedFunctions = new string[0];
      this.selectRangeControllerItem.ValidateOptions.AllowFunctions = false;
      this.selectRangeControllerItem.ValidateOptions.AllowIntegers = false;
      this.selectRangeControllerItem.ValidateOptions.Enabled = true;
      this.selectRangeControllerItem.ValidateOptions.MaxDate = new System.DateTime(9999, 12, 31, 23, 59, 59, 0);
      this.selectRangeControllerItem.ValidateOptions.MaxIntegerValue = int.MaxValue;
      this.selectRangeControllerItem.ValidateOptions.MinDate = new System.DateTime(1903, 12, 31, 0, 0, 0, 0);
      // 
      // mainForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(374, 396);
      this.Controls.Add(this.mainTemplate);
      this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Name = "mainForm";
      this.Text = "mainForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.on_FormClosing);
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.on_FormClosed);
      this.Load += new System.EventHandler(this.on_Load);
      this.Shown += new System.EventHandler(this.on_Shown);
      this.mainTemplate.InnerPanel.ResumeLayout(false);
      this.panelMain.ResumeLayout(false);
      this.panelMain.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private ObroVik.AddIns.Templates.OptionsTemplate mainTemplate;
    private ObroVik.AddIns.ObdelixControls.Panel panelMain;
    private ObroVik.AddIns.ObdelixControls.TextBox textBoxRange;
    private ObroVik.AddIns.ObdelixControls.CheckBoxBackup checkBoxBackup;
    private ObroVik.AddIns.ObdelixControls.CheckBox checkBoxWrapText;
    private ObroVik.AddIns.ObdelixControls.CheckBox checkBoxIgnoreEmptyCells;
    private ObroVik.AddIns.ObdelixControls.CheckBox checkBoxMerge;
    private ObroVik.AddIns.ObdelixControls.CheckBox checkBoxClear;
    private ObroVik.AddIns.ObdelixControls.Label labelSelectRange;
    private ObroVik.AddIns.ObdelixControls.LineSeparator lineTop;
    private ObroVik.AddIns.ObdelixControls.LineSeparator lineCenter;
    private ObroVik.AddIns.ObdelixControls.InfoTip infoTipDirection;
    private ObroVik.AddIns.ObdelixControls.Label labelDirection;
    private ObroVik.AddIns.ObdelixControls.ComboBox comboBoxSeparator;
    private ObroVik.AddIns.ObdelixControls.Label labelSeparator;
    private ObroVik.AddIns.ObdelixControls.ComboBox comboBoxMethod;
    private ObroVik.AddIns.ObdelixControls.Label labelMethod;
    private ObroVik.AddIns.ObdelixControls.ComboBox comboBoxDirection;
    internal Controllers.SelectRangeController selectRangeController;
    private Controllers.SelectRangeControllerItem selectRangeControllerItem;
  }
}
