/*
 * Holds cell-count limits as long constants and builds the thread info object that ties together
 * the add-in's COM thread class, localized strings, executing assembly, icon and purchase code.
 */
namespace ObroVik.AddIns.xlMergeCellsWizard
{
	[System.Runtime.InteropServices.ComVisible(false)]
    public static class Consts
    {
        public const long EXCEL_MAX_CELLS_COUNT_2003 = 16777216L;
        /// <summary>
        /// Equals 2^34, which is beyond Int32 range, hence the long type.
        /// </summary>
        public const long EXCEL_MAX_CELLS_COUNT = 17179869184L;
        public static ObroVik.AddIns.Common.ObdelixThreadInfoProperties GetThreadInfoProperties()
        {
            ObroVik.AddIns.Common.ObdelixThreadInfoProperties info = new ObroVik.AddIns.Common.ObdelixThreadInfoProperties();
            info.Init(typeof(ObdelixMCWThread.CoObdelixMCWThreadClass), xlMergeCellsWizard.Localization.strings.ResourceManager, null, System.Reflection.Assembly.GetExecutingAssembly(), AddinImages.merge_cells_all_16_64, ObroVik.AddIns.Common.AblebitsAddinBuyNowUrlCode.MergeCellsWizard);
            return info;
        }
    }
}
