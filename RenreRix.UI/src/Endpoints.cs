namespace RenreRix
{
    /// <summary>
    /// Fixed service and document addresses; picking test or production is done elsewhere.
    /// </summary>
    public static class Endpoints
    {
        /// <summary>
        /// Api endpoint on Azure for RenreRix API App. (For Testing)
        /// </summary>
        public const string ApiServiceUrlTest = "https://api-test.example";

        /// <summary>
        /// Api endpoint on Azure for RenreRix API App. (For Production)
        /// </summary>
        public const string ApiServiceUrlProd = "https://api.example";

        /// <summary>
        /// Tutorial url 
        /// </summary>
        public const string TutorialUrl = "http://docs.example/docs/Manual.pdf";

        /// <summary>
        /// Terms and conditions
        /// </summary>
        public const string TacUrl = "http://docs.example/docs/TAC.pdf";

        /// <summary>
        /// Data privacy
        /// </summary>
        public const string GdprUrl = "http://docs.example/docs/GDPR.pdf";
    }
}
