namespace ObroVik.AddIns.Templates.Localization {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ui {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ui() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("ObroVik.AddIns.Templates.Localization.ui", typeof(ui).Assembly);
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ButtonCancel {
            get {
                return ResourceManager.GetString("ButtonCancel", resourceCulture);
            }
        }

        public static string ButtonHelp {
            get {
                return ResourceManager.GetString("ButtonHelp", resourceCulture);
            }
        }

        public static string ButtonOK {
            get {
                return ResourceManager.GetString("ButtonOK", resourceCulture);
            }
        }

        public static string CheckBoxBackup {
            get {
                return ResourceManager.GetString("CheckBoxBackup", resourceCulture);
            }
        }

        public static string InfoTipMark {
            get {
                return ResourceManager.GetString("InfoTipMark", resourceCulture);
            }
        }

        public static string RibbonTabSingleName {
            get {
                return ResourceManager.GetString("RibbonTabSingleName", resourceCulture);
            }
        }

        public static string RibbonTabSingleNameShort {
            get {
                return ResourceManager.GetString("RibbonTabSingleNameShort", resourceCulture);
            }
        }

        public static string SymbolNewLine {
            get {
                return ResourceManager.GetString("SymbolNewLine", resourceCulture);
            }
        }

        public static string SymbolSpace {
            get {
                return ResourceManager.GetString("SymbolSpace", resourceCulture);
            }
        }
    }
}
