namespace RenreRix.Data.RemoteServices.Models.StoreModels
{
    // they are the number of days in the given duration
    public enum DurationType
    {
        /// <summary>
        /// Each value is a length in days. Month is always counted as 30 days and Year as 365, and
        /// no calendar is used.
        /// </summary>
        Nothing = 0, // if no item is selected,
        Day = 1,
        Week = 7,
        Month = 30,
        Quarter = 90,
        Half = 180,
        Year = 365
    }
}
