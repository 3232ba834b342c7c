namespace ObroVik.AddIns.xlMergeCellsWizard.Localization
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class strings
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal strings()
        {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObroVik.AddIns.xlMergeCellsWizard.Localization.strings", typeof(strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string IxneNexHomePage
        {
            get
            {
                return ResourceManager.GetString("IxneNexHomePage", resourceCulture);
            }
        }

        internal static string ProductAboutTitle
        {
            get
            {
                return ResourceManager.GetString("ProductAboutTitle", resourceCulture);
            }
        }

        internal static string ProductBuyPage
        {
            get
            {
                return ResourceManager.GetString("ProductBuyPage", resourceCulture);
            }
        }

        internal static string ProductCompanyName
        {
            get
            {
                return ResourceManager.GetString("ProductCompanyName", resourceCulture);
            }
        }

        internal static string ProductHelpLink
        {
            get
            {
                return ResourceManager.GetString("ProductHelpLink", resourceCulture);
            }
        }

        internal static string ProductHelpLinkCells
        {
            get
            {
                return ResourceManager.GetString("ProductHelpLinkCells", resourceCulture);
            }
        }

        internal static string ProductHelpLinkColumns
        {
            get
            {
                return ResourceManager.GetString("ProductHelpLinkColumns", resourceCulture);
            }
        }

        internal static string ProductHelpLinkRows
        {
            get
            {
                return ResourceManager.GetString("ProductHelpLinkRows", resourceCulture);
            }
        }

        internal static string ProductHomePage
        {
            get
            {
                return ResourceManager.GetString("ProductHomePage", resourceCulture);
            }
        }

        internal static string ProductKeyPrefix
        {
            get
            {
                return ResourceManager.GetString("ProductKeyPrefix", resourceCulture);
            }
        }

        internal static string ProductName
        {
            get
            {
                return ResourceManager.GetString("ProductName", resourceCulture);
            }
        }

        internal static string ProductNameShort
        {
            get
            {
                return ResourceManager.GetString("ProductNameShort", resourceCulture);
            }
        }

        internal static string ProductProtKey
        {
            get
            {
                return ResourceManager.GetString("ProductProtKey", resourceCulture);
            }
        }
    }
}
