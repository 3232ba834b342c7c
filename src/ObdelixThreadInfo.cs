/*
 * Wraps a COM protection object created in the constructor and exposes its activation,
 * registration and trial-day values, which fall back to false or 0 when creation failed.
 * GenerateSupportMail builds a mailto string from the assembly version, activation state, Excel
 * host details and OS and user locales. Each dialog method passes that string, the same COM object
 * and a help path into a RegistratorInfo and shows a modal form. Dispose calls Method3 on the
 * object before releasing it.
 */
using System;
using ObroVik.AddIns.xlMergeCellsWizard.Forms;
using ObroVik.MSO;

namespace ObroVik.AddIns.xlMergeCellsWizard {
  internal class ObdelixThreadInfo : IDisposable {
    /// <summary>
    /// Stays null when COM creation fails, and each property below checks for that case, so reading
    /// them never touches a null object.
    /// </summary>
    private ObdelixMCWProtect.CoObdelixMCWProtectClass appObject = null;
    internal ObdelixMCWProtect.CoObdelixMCWProtectClass AppObject { get { return appObject; } }
    internal bool ActivatedVersion { get { return appObject != null ? appObject.Property4 : false; } }
    internal bool RegisteredVersion { get { return appObject != null ? appObject.Property3 : false; } }
    internal int TrialDays { get { return appObject != null ? appObject.Property7 : 0; } }
    /// <summary>
    /// Path.GetFileName keeps only the file name, so the help file is always looked up directly
    /// inside the product directory.
    /// </summary>
    public string HelpString { get { return System.IO.Path.Combine(Consts.ProductDirectory, System.IO.Path.GetFileName("help.chm")); } }
    internal ObdelixThreadInfo()
    {
      // A failed COM creation is shown once in a message box and not rethrown, so the constructor
      // does not fail on this step and the instance carries on with a null object.
      try {
        appObject = new ObdelixMCWProtect.CoObdelixMCWProtectClass();
      }
      catch {
        System.Windows.Forms.MessageBox.Show(Consts.msgObdelixThreadError, "Merge Cells Wizard for Microsoft Excel", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
        appObject = null;
      }
      // Method1 is called only on an object that was created successfully.
      if (appObject != null) {
        appObject.Method1(@"Add-in Express\Merge Cells Wizard", "EMCW4");
      }
    }
    /// <summary>
    /// This is an explicit interface implementation, so callers must cast to IDisposable or use a
    /// using block. Method3 runs before ReleaseComObject because the object can no longer be called
    /// once it is released.
    /// </summary>
    void IDisposable.Dispose() {
      if (appObject != null) {
        appObject.Method3();
        System.Runtime.InteropServices.Marshal.ReleaseComObject(appObject);
      }
    }
    internal string GenerateSupportMail()
    {
      // When a license type is set it is appended in parentheses, so a type of X gives "Name (X)".
      // Otherwise the subject is just the registry name.
      string MessageSubject = Consts.ProductRegistryName + (!Consts.hasLicenseType ? string.Empty : (" ("+Consts.LicenseType + ")"));
      string MailToString = string.Empty;
      System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
      string productVersion = executingAssembly.GetName().Version.ToString();
      bool formActivated = ActivatedVersion;
      // prepare string to send email to support
      MailToString = "mailto:{0}?subject={1}&body={2}";
      string supportAlias = "support";
      string atsign = "@";
      string dot = ".";
      string custConfig = "vendor";
      string custDomain = "example";
      string supportEmail = supportAlias + atsign + custConfig + dot + custDomain;
      string mailSubject = System.Uri.EscapeUriString(string.Format("{0} version {1}/{2}",
        MessageSubject, productVersion + Consts.RegSuffixes[Convert.ToInt32(formActivated)],
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.ProductVersion));
      // prepare and escape email body string
      string mailBodyFormat = "{0} ({1})\n{2}{3} ({4}) {5}, {6}Locale - {7}\n{8}, User locale - {9}";
      // Entries match placeholders 0 to 9 of mailBodyFormat. The MUI entry is empty when the
      // install and UI language IDs match and "MUI Pack " otherwise, so it reads just before the
      // Locale label.
      object[] mailBodyArray = {
        MessageSubject, productVersion + Consts.RegSuffixes[Convert.ToInt32(formActivated)],
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.ProductName,
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.Is64bit ? " 64-bit" : string.Empty,
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.ProductVersion,
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.ProductServicePack,
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.excelApp.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDInstall) == ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.excelApp.LanguageSettings.get_LanguageID(Office.MsoAppLanguageID.msoLanguageIDUI) ? string.Empty : "MUI Pack ",
        ObroVik.AddIns.Common.XL.obdelixExcelUtils.Application.excelCulture.EnglishName,
        System.Environment.OSVersion.VersionString,
        new System.Globalization.CultureInfo(ObroVik.AddIns.Common.Windows.WinAPI.GetUserDefaultLCID()).EnglishName  }; 
      MailToString = string.Format(MailToString, supportEmail, mailSubject,
               System.Uri.EscapeUriString(string.Format(mailBodyFormat, mailBodyArray)));
      return MailToString;
    }
    /// <summary>
    /// Unlike the Control overload, this one passes Consts.HelpFilename as the help path. The form
    /// is disposed right after ShowDialog returns, so only its result is used afterwards.
    /// </summary>
    internal System.Windows.Forms.DialogResult ShowAboutForm(bool firstStartCl)
    {
      System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
      string productVersion = executingAssembly.GetName().Version.ToString();
      ObroVik.AddIns.Templates.RegistratorInfo MyRegistratorInfo = new ObroVik.AddIns.Templates.RegistratorInfo("IxneNex.com Merge Cells Wizard for Microsoft Excel", GenerateSupportMail(), "http://www.vendor.example/excel-merge-cells-columns-rows-addins/index.php?r1=visitsite&r2=mcw&r3=about", "http://www.vendor.example/purchase/index.php?r1=purchase&r2=mcw&r3=nag", productVersion, Consts.HelpFilename, appObject);
      ObroVik.AddIns.Templates.aboutForm tempForm = new ObroVik.AddIns.Templates.aboutForm(MyRegistratorInfo);
      System.Windows.Forms.DialogResult retVal = tempForm.ShowDialog();
      tempForm.Dispose();
      return retVal;
    }
    internal System.Windows.Forms.DialogResult ShowAboutForm(System.Windows.Forms.Control centerInControl)
    {
      System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
      string productVersion = executingAssembly.GetName().Version.ToString();
      // This builds the same path that HelpString returns.
      string helpButtonPath = System.IO.Path.Combine(Consts.ProductDirectory, System.IO.Path.GetFileName("help.chm"));
      ObroVik.AddIns.Templates.RegistratorInfo MyRegistratorInfo = new ObroVik.AddIns.Templates.RegistratorInfo("IxneNex.com Merge Cells Wizard for Microsoft Excel", GenerateSupportMail(), "http://www.vendor.example/excel-merge-cells-columns-rows-addins/index.php?r1=visitsite&r2=mcw&r3=about", "http://www.vendor.example/purchase/index.php?r1=purchase&r2=mcw&r3=nag", productVersion, helpButtonPath, appObject);
      ObroVik.AddIns.Templates.aboutForm tempForm = new ObroVik.AddIns.Templates.aboutForm(MyRegistratorInfo);
      System.Windows.Forms.DialogResult retVal = tempForm.ShowDialog();
      tempForm.Dispose();
      return retVal;
    }
    internal System.Windows.Forms.DialogResult ShowTrialForm()
    {
      string helpButtonPath = System.IO.Path.Combine(Consts.ProductDirectory, System.IO.Path.GetFileName("help.chm"));
      // The trial form receives a fixed GUID string in the argument slot where the about forms
      // pass the product version.
      ObroVik.AddIns.Templates.RegistratorInfo MyRegistratorInfo = new ObroVik.AddIns.Templates.RegistratorInfo("IxneNex.com Merge Cells Wizard for Microsoft Excel", GenerateSupportMail(), "http://www.vendor.example/excel-merge-cells-columns-rows-addins/index.php?r1=visitsite&r2=mcw&r3=about", "http://www.vendor.example/purchase/index.php?r1=purchase&r2=mcw&r3=nag", "{0AB35AEC-B05E-416A-8E06-CCA239677B81}", helpButtonPath, appObject);
      ObroVik.AddIns.Templates.trialForm tempForm = new ObroVik.AddIns.Templates.trialForm(MyRegistratorInfo);
      System.Windows.Forms.DialogResult retVal = tempForm.ShowDialog();
      tempForm = null;
      return retVal;
    }
  }
}
