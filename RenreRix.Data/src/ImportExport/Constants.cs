namespace RenreRix.Data.ImportExport
{
    /// <summary>
    /// Rough per-item byte estimates, used when predicting the size of an export zip.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Approximate size of each photo(including thumbnail) in the zip
        /// </summary>
        public const long EstimatedPhotoSize = 150000;

        /// <summary>
        /// Approximate size of PDF report with all attachments in the zip
        /// </summary>
        public const long EstimatedItrSize = 3000000;
    }
}
