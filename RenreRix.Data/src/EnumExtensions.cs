using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace RenreRix.Data
{
    public static partial class EnumExtensions
    {
        /// <summary>
        /// All values of the enum; the argument only names the type.
        /// </summary>
        public static IEnumerable<T> GetEnumValues<T>(T value) where T : struct, Enum
        {
            return Enum.GetValues<T>();
        }

        /// <summary>
        /// The defined non-zero members whose bits are all set in value.
        /// </summary>
        public static IEnumerable<T> GetFlags<T>(this T value) where T : struct, Enum
        {
            return Enum.GetValues<T>().Where(x => Convert.ToInt64(x) != 0 && value.HasFlag(x));
        }

        /// <summary>
        /// The defined single-bit members set in value.
        /// </summary>
        public static IEnumerable<T> GetIndividualFlags<T>(this T value) where T : struct, Enum
        {
            return value.GetFlags().Where(x => (Convert.ToInt64(x) & (Convert.ToInt64(x) - 1)) == 0);
        }

        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> source)
        {
            return new ObservableCollection<T>(source);
        }
    }
}
