// Stand-in for the Office add-in framework (ObroVik.MSO): the add-in module, with the calls Office makes on it and its registration.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Linq;
using Microsoft.Win32;

namespace ObroVik.MSO {
    public class OBDELIXAddinModule : Component {
        IContainer container;

        public object HostApplication { get; set; }
        public string AddinName { get; set; }
        public string Namespace { get; set; }
        public OBDELIXOfficeHostApp SupportedApps { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public IntPtr NativeWindowHandle { get; set; }
        public static OBDELIXAddinModule CurrentInstance { get; private set; }

        public event OBDELIXEvents_EventHandler AddinInitialize, AddinStartupComplete, AddinFinalize;
        public event OBDELIXRibbonBeforeCreate_EventHandler OnRibbonBeforeCreate;

        public virtual IContainer GetContainer() => container ?? (container = new Container());

        // Removes the add-in's UI: empties its ribbon components.
        public virtual void UninstallControls() {
            foreach (var c in Parts<OBDELIXRibbonComponent>()) {
                c.Controls.Clear();
            }
        }

        IEnumerable<T> Parts<T>() => GetContainer().Components.OfType<T>().ToList();

        // Host side: what Office calls on a COM add-in.
        public void Connect(object application) {
            HostApplication = application;
            CurrentInstance = this;
            foreach (var e in Parts<OBDELIXExcelAppEvents>()) {
                e.Attach((Microsoft.Office.Interop.Excel.Application)application);
            }
            AddinInitialize?.Invoke(this, EventArgs.Empty);
        }

        public string GetCustomUI(string ribbonId) {
            OnRibbonBeforeCreate?.Invoke(this, ribbonId);
            XNamespace ns = Namespace ?? "";
            return new XElement(ns + "customUI", new XElement(ns + "ribbon", new XElement(ns + "tabs",
                Parts<OBDELIXRibbonTab>().Select(t => t.Xml(ns))))).ToString();
        }

        public void StartupComplete() => AddinStartupComplete?.Invoke(this, EventArgs.Empty);

        // Raises the OnClick of the control with that id when it is enabled; returns whether it did.
        public bool RibbonAction(string controlId) {
            var c = Parts<OBDELIXRibbonComponent>().FirstOrDefault(x => x.Id == controlId);
            if (c == null || !c.Enabled) {
                return false;
            }
            c.Click();
            return true;
        }

        public void Disconnect() {
            AddinFinalize?.Invoke(this, EventArgs.Empty);
            foreach (var e in Parts<OBDELIXExcelAppEvents>()) {
                e.Detach();
            }
            UninstallControls();
        }

        public static void OBDELIXRegister(Type t) { Register(t, true); }
        public static void OBDELIXUnregister(Type t) { Register(t, false); }

        // The Office add-in key Software\Microsoft\Office\Excel\Addins\<ProgId>, under HKLM when RegisterForAllUsers.
        static void Register(Type t, bool add) {
            var key = @"Software\Microsoft\Office\Excel\Addins\" + ((ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute))).Value;
            string name;
            bool allUsers;
            using (var m = (OBDELIXAddinModule)Activator.CreateInstance(t)) {
                name = m.AddinName;
                allUsers = m.RegisterForAllUsers;
            }
            var root = allUsers ? Registry.LocalMachine : Registry.CurrentUser;
            if (!add) {
                root.DeleteSubKeyTree(key, false);
                return;
            }
            using (var k = root.CreateSubKey(key)) {
                k.SetValue("FriendlyName", name);
                k.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
            }
        }
    }
}
