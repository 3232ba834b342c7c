namespace ObroVik.AddIns.xlMergeCellsWizard.Localization
{
    /// <summary>
    ///   A strongly-typed resource class, for localizing UI text.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class ui
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ui()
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ObroVik.AddIns.xlMergeCellsWizard.Localization.ui", typeof(ui).Assembly);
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

        internal static string ButtonOK
        {
            get
            {
                return ResourceManager.GetString("ButtonOK", resourceCulture);
            }
        }

        internal static string ButtonSelectRangeTooltip
        {
            get
            {
                return ResourceManager.GetString("ButtonSelectRangeTooltip", resourceCulture);
            }
        }

        internal static string CheckClear
        {
            get
            {
                return ResourceManager.GetString("CheckClear", resourceCulture);
            }
        }

        internal static string CheckIgnoreEmptyCells
        {
            get
            {
                return ResourceManager.GetString("CheckIgnoreEmptyCells", resourceCulture);
            }
        }

        internal static string CheckMerge
        {
            get
            {
                return ResourceManager.GetString("CheckMerge", resourceCulture);
            }
        }

        internal static string CheckWrapText
        {
            get
            {
                return ResourceManager.GetString("CheckWrapText", resourceCulture);
            }
        }

        internal static string CommandBarButton
        {
            get
            {
                return ResourceManager.GetString("CommandBarButton", resourceCulture);
            }
        }

        internal static string CommandBarName
        {
            get
            {
                return ResourceManager.GetString("CommandBarName", resourceCulture);
            }
        }

        internal static string CommandBarNameSingle
        {
            get
            {
                return ResourceManager.GetString("CommandBarNameSingle", resourceCulture);
            }
        }

        internal static string DirectionColumnByColumn
        {
            get
            {
                return ResourceManager.GetString("DirectionColumnByColumn", resourceCulture);
            }
        }

        internal static string DirectionItemAllCells
        {
            get
            {
                return ResourceManager.GetString("DirectionItemAllCells", resourceCulture);
            }
        }

        internal static string DirectionRowByRow
        {
            get
            {
                return ResourceManager.GetString("DirectionRowByRow", resourceCulture);
            }
        }

        internal static string LabelDirection
        {
            get
            {
                return ResourceManager.GetString("LabelDirection", resourceCulture);
            }
        }

        internal static string LabelMethod
        {
            get
            {
                return ResourceManager.GetString("LabelMethod", resourceCulture);
            }
        }

        internal static string LabelSelectRange
        {
            get
            {
                return ResourceManager.GetString("LabelSelectRange", resourceCulture);
            }
        }

        internal static string LabelSeparator
        {
            get
            {
                return ResourceManager.GetString("LabelSeparator", resourceCulture);
            }
        }

        internal static string merge1RibbonButtonScreenTip
        {
            get
            {
                return ResourceManager.GetString("merge1RibbonButtonScreenTip", resourceCulture);
            }
        }

        internal static string merge2RibbonButtonScreenTip
        {
            get
            {
                return ResourceManager.GetString("merge2RibbonButtonScreenTip", resourceCulture);
            }
        }

        internal static string merge3RibbonButtonScreenTip
        {
            get
            {
                return ResourceManager.GetString("merge3RibbonButtonScreenTip", resourceCulture);
            }
        }

        internal static string MethodBottomCell
        {
            get
            {
                return ResourceManager.GetString("MethodBottomCell", resourceCulture);
            }
        }

        internal static string MethodBottomLeftCell
        {
            get
            {
                return ResourceManager.GetString("MethodBottomLeftCell", resourceCulture);
            }
        }

        internal static string MethodBottomRightCell
        {
            get
            {
                return ResourceManager.GetString("MethodBottomRightCell", resourceCulture);
            }
        }

        internal static string MethodLeftCell
        {
            get
            {
                return ResourceManager.GetString("MethodLeftCell", resourceCulture);
            }
        }

        internal static string MethodRightCell
        {
            get
            {
                return ResourceManager.GetString("MethodRightCell", resourceCulture);
            }
        }

        internal static string MethodTopCell
        {
            get
            {
                return ResourceManager.GetString("MethodTopCell", resourceCulture);
            }
        }

        internal static string MethodTopLeftCell
        {
            get
            {
                return ResourceManager.GetString("MethodTopLeftCell", resourceCulture);
            }
        }

        internal static string MethodTopRightCell
        {
            get
            {
                return ResourceManager.GetString("MethodTopRightCell", resourceCulture);
            }
        }

        internal static string RibbonButton
        {
            get
            {
                return ResourceManager.GetString("RibbonButton", resourceCulture);
            }
        }

        internal static string ribbonButtonMerge1Caption
        {
            get
            {
                return ResourceManager.GetString("ribbonButtonMerge1Caption", resourceCulture);
            }
        }

        internal static string ribbonButtonMerge2Caption
        {
            get
            {
                return ResourceManager.GetString("ribbonButtonMerge2Caption", resourceCulture);
            }
        }

        internal static string ribbonButtonMerge3Caption
        {
            get
            {
                return ResourceManager.GetString("ribbonButtonMerge3Caption", resourceCulture);
            }
        }

        internal static string RibbonButtonScreenTip
        {
            get
            {
                return ResourceManager.GetString("RibbonButtonScreenTip", resourceCulture);
            }
        }

        internal static string RibbonButtonSuperTip
        {
            get
            {
                return ResourceManager.GetString("RibbonButtonSuperTip", resourceCulture);
            }
        }

        internal static string RibbonGroup
        {
            get
            {
                return ResourceManager.GetString("RibbonGroup", resourceCulture);
            }
        }

        internal static string RibbonTab
        {
            get
            {
                return ResourceManager.GetString("RibbonTab", resourceCulture);
            }
        }

        internal static string RibbonTabShort
        {
            get
            {
                return ResourceManager.GetString("RibbonTabShort", resourceCulture);
            }
        }

        internal static string SelectRangeDialog
        {
            get
            {
                return ResourceManager.GetString("SelectRangeDialog", resourceCulture);
            }
        }
    }
}
