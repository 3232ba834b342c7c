namespace ObroVik.AddIns.xlMergeCellsWizard.Classes {
    /// <summary>
    /// The dialog's preset: the general Merge Cells form or one fixed direction.
    /// </summary>
    internal enum mcwFormType { MergeCells, ColumnsIntoOne, RowsIntoOne, CellsIntoOne }
}
