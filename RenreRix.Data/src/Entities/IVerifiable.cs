/*
 * A validity check paired with the localization keys of its validation errors.
 */
using System.Collections.Generic;

namespace RenreRix.Data.Entities
{
    public interface IVerifiable
    {
        bool IsValid { get; }

        IEnumerable<string> GetValidationErrorsLocalizationKeys();
    }
}
