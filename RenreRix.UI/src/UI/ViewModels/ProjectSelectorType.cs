namespace RenreRix.UI.ViewModels {
    /// <summary>
    /// Actions offered by the project selector.
    /// </summary>
    public enum ProjectSelectorType {
        /// <summary>
        /// Creates a new project without importing data.
        /// </summary>
        Create,
            /// <summary>
            /// Import mobile package for this data
            /// </summary>
            ImportZip,

            /// <summary>
            /// Import excel template
            /// </summary>
            ImportExcel,

            /// <summary>
            /// Export ifleet/excel template
            /// </summary>
            ExportExcelTemplate,
    }
}
