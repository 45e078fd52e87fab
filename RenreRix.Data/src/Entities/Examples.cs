/*
 * Exposes a static, read-only sequence of inspection questions.
 */
using System.Collections.Generic;

namespace RenreRix.Data.Entities {
    public static partial class Examples {



        /// <summary>
        /// Being getter-only, it can be set only by an initializer or a static constructor.
        /// </summary>
        public static IEnumerable<InspectionQuestion> Seed { get; }
    }
}
