using System.Collections.Generic;

namespace BradeLia.Droid.Modules.Utils.Extensions
{
    /// <summary>
    /// Collection helpers.
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Adds each item in order; on a dictionary a repeated key throws ArgumentException, as Add
        /// does.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
