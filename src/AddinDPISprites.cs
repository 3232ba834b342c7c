/*
 * Supplies three lazily built sprite sets, each pairing a tooltip image from TooltipRes with its
 * 150% and 200% scaled variants. Each getter builds its set on first access, stores it in the
 * matching static field and returns that same instance afterwards, so all callers share one object
 * per image.
 */
namespace ObroVik.AddIns.xlMergeCellsWizard
{
	[System.Runtime.InteropServices.ComVisible(false)]
	internal static class AddinDPISprites
	{
		private static ObroVik.AddIns.Styles.SpriteSet merge_columns;
		private static ObroVik.AddIns.Styles.SpriteSet merge_into_one_cell;
		private static ObroVik.AddIns.Styles.SpriteSet merge_rows;
		public static ObroVik.AddIns.Styles.SpriteSet Merge_columns
		{
			get
			{
				// A null field means the set has not been built yet. Once assigned, the field is
				// never reset here, so any change to the returned set's sprites is seen by every
				// later caller.
				if (merge_columns == null)
				{
					merge_columns = new ObroVik.AddIns.Styles.SpriteSet();
					merge_columns.Sprite100 = TooltipRes.Merge_columns;
					merge_columns.Sprite150 = TooltipRes.merge_columns_x1_5;
					merge_columns.Sprite200 = TooltipRes.merge_columns_x2;
				}
				return merge_columns;
			}
		}
		public static ObroVik.AddIns.Styles.SpriteSet Merge_into_one_cell
		{
			get
			{
				if (merge_into_one_cell == null)
				{
					merge_into_one_cell = new ObroVik.AddIns.Styles.SpriteSet();
					merge_into_one_cell.Sprite100 = TooltipRes.merge_into_one_cell;
					merge_into_one_cell.Sprite150 = TooltipRes.merge_into_one_cell_x1_5;
					merge_into_one_cell.Sprite200 = TooltipRes.merge_into_one_cell_x2;
				}
				return merge_into_one_cell;
			}
		}
		public static ObroVik.AddIns.Styles.SpriteSet Merge_rows
		{
			get
			{
				if (merge_rows == null)
				{
					merge_rows = new ObroVik.AddIns.Styles.SpriteSet();
					merge_rows.Sprite100 = TooltipRes.merge_rows;
					merge_rows.Sprite150 = TooltipRes.merge_rowsx1_5;
					merge_rows.Sprite200 = TooltipRes.merge_rows_x2;
				}
				return merge_rows;
			}
		}
	}
}
