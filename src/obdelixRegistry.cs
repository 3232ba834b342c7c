/*
 * Exposes the wizard's persisted options as properties that read and write named values under
 * AddinManager.OptionsKey through obdelixRegSettings. Nothing is cached: every get reads the
 * stored value again and every set writes at once. Each getter passes a default, and those
 * defaults decide how a first run looks: line break is the chosen separator, clearing is on and
 * backup prompting is on.
 */
namespace ObroVik.AddIns.xlMergeCellsWizard
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class obdelixRegistry
	{
		/// <summary>
		/// Like FirstStart, this defaults to true, so a missing value counts as a first start. The
		/// stored name equals the property name, so renaming one without the other leaves saved
		/// values unread.
		/// </summary>
		public System.Boolean chFirstStart
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chFirstStart", true);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chFirstStart", value);}
		}
		public System.Boolean FirstStart
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "FirstStart", true);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "FirstStart", value);}
		}
		/// <summary>
		/// The five separator flags below form one choice, but only the line break flag defaults to
		/// true. Setting one does not clear the others, so a caller that switches separators should
		/// write every flag.
		/// </summary>
		public System.Boolean rbLineBreakSep
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "rbLineBreakSep", true);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "rbLineBreakSep", value);}
		}
		public System.Boolean rbCommaSep
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "rbCommaSep", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "rbCommaSep", value);}
		}
		public System.Boolean rbSpaceSep
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "rbSpaceSep", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "rbSpaceSep", value);}
		}
		public System.Boolean rbSemicolonSep
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "rbSemicolonSep", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "rbSemicolonSep", value);}
		}
		public System.Boolean rbOtherSep
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "rbOtherSep", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "rbOtherSep", value);}
		}
		/// <summary>
		/// Stored under cbSeparatorList2 rather than the property name. The getter defaults to
		/// null, so callers must handle a missing list before iterating.
		/// </summary>
		public string[] cbSeparatorList
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbSeparatorList2", null);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbSeparatorList2", value);}
		}
		/// <summary>
		/// Returns ";" when nothing is stored under cbSeparatorValue2. This value is not linked to
		/// the rbSemicolonSep flag within this class.
		/// </summary>
		public string cbSeparatorValue
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetStringValue(AddinManager.OptionsKey, "cbSeparatorValue2", ";");}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetStringValue(AddinManager.OptionsKey, "cbSeparatorValue2", value);}
		}
		/// <summary>
		/// The method and direction lists default to null while their indexes default to 0. No
		/// property checks an index against its list, so an index of 0 alongside a null or shorter
		/// list is possible.
		/// </summary>
		public string[] cbMethodList
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbMethodList", null);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbMethodList", value);}
		}
		public System.Int32 cbMethodIndex
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetIntValue(AddinManager.OptionsKey, "cbMethodIndex", 0);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetIntValue(AddinManager.OptionsKey, "cbMethodIndex", value);}
		}
		public string[] cbDirectionList
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetStringsValue(AddinManager.OptionsKey, "cbDirectionList", null);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetStringsValue(AddinManager.OptionsKey, "cbDirectionList", value);}
		}
		public System.Int32 cbDirectionIndex
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetIntValue(AddinManager.OptionsKey, "cbDirectionIndex", 0);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetIntValue(AddinManager.OptionsKey, "cbDirectionIndex", value);}
		}
		/// <summary>
		/// chClear defaults to true, while chMerge, chIgnoreEmptyCells and chWrapText default to
		/// false.
		/// </summary>
		public System.Boolean chClear
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chClear", true);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chClear", value);}
		}
		public System.Boolean chMerge
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chMerge", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chMerge", value);}
		}
		public System.Boolean chIgnoreEmptyCells
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chIgnoreEmptyCells", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chIgnoreEmptyCells", value);}
		}
		public System.Boolean chWrapText
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "chWrapText", false);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "chWrapText", value);}
		}
		public System.Boolean AlwaysAskAboutBackup
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup", true);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "AlwaysAskAboutBackup", value);}
		}
		/// <summary>
		/// The stored name starts with a lowercase b, unlike the property. Keep that spelling or
		/// existing settings are not found.
		/// </summary>
		public System.Boolean BackupChecked
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "backupChecked", true);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "backupChecked", value);}
		}
		public ObroVik.AddIns.ObdelixControls.AutoBackupActions BackupAction
		{
			// The enum is stored as its int value, with AutoBackup.DefaultAutoBackupAction as the
			// default. An int that matches no member still casts without error, so callers can
			// receive an unnamed enum value.
			get { return (ObroVik.AddIns.ObdelixControls.AutoBackupActions)ObroVik.AddIns.Common.obdelixRegSettings.RegGetIntValue(AddinManager.OptionsKey, "backupAction", (int) ObroVik.AddIns.Common.AutoBackup.DefaultAutoBackupAction);}
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetIntValue(AddinManager.OptionsKey, "backupAction", (int) value); }
		}
		/// <summary>
		/// Both coordinates default to 0, so a missing position reads as 0,0 and cannot be told
		/// apart from a saved top-left position.
		/// </summary>
		public System.Int32 mainFormLocationX
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetIntValue(AddinManager.OptionsKey, "mainFormLocationX", 0); }
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetIntValue(AddinManager.OptionsKey, "mainFormLocationX", value); }
		}
		public System.Int32 mainFormLocationY
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetIntValue(AddinManager.OptionsKey, "mainFormLocationY", 0); }
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetIntValue(AddinManager.OptionsKey, "mainFormLocationY", value); }
		}
		/// <summary>
		/// CheckForUpdatesAtStartup and CheckOnlyRelease default to true, whereas
		/// UpdateWhenOkClicked defaults to false.
		/// </summary>
		public System.Boolean CheckForUpdatesAtStartup
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "CheckForUpdatesAtStartup", true); }
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "CheckForUpdatesAtStartup", value); }
		}
		public System.Boolean UpdateWhenOkClicked
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "UpdateWhenOkClicked", false); }
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "UpdateWhenOkClicked", value); }
		}
		public System.Boolean CheckOnlyRelease
		{
			get { return ObroVik.AddIns.Common.obdelixRegSettings.RegGetBoolValue(AddinManager.OptionsKey, "CheckOnlyRelease", true); }
			set { ObroVik.AddIns.Common.obdelixRegSettings.RegSetBoolValue(AddinManager.OptionsKey, "CheckOnlyRelease", value); }
		}
    }
}
