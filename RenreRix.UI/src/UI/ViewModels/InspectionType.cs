namespace RenreRix.UI.ViewModels {
        /// <summary>
        /// Inspection types
        /// </summary>
        public enum InspectionType
        {
            /// <summary>
            /// Guided inspection
            /// </summary>
            Guided,

            /// <summary>
            /// Advanced inspection
            /// </summary>
            Advanced,

            /// <summary>
            /// Cancelled
            /// </summary>
            Cancelled
        }
    }
