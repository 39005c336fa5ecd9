using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.Common
{
    /// <summary>
    /// This module provides extension methods for IEnumerable to support
    /// chunking, paging, and array sorting operations.
    /// </summary>
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Splits an enumerable into fixed-size chunks.
        /// </summary>
        /// <param name="enumerable"></param>
        /// <param name="chunkSize"></param>
        /// <returns>An enumerable of enumerables without modifications.</returns>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> enumerable, int chunkSize)
        {
            if( chunkSize == 0) yield return new List<T>();
            
            using (var enumerator = enumerable.GetEnumerator())
            while (enumerator.MoveNext())
            {
                // The enumerator already sits on the first item of the chunk, so only chunkSize-1
                // more are pulled. ToList reads the chunk fully before the outer loop moves on.
                // For example, 7 items with size 3 give groups of 3, 3 and 1.
                yield return GetChunk(enumerator, chunkSize - 1).ToList();
            }
        }

        private static IEnumerable<T> GetChunk<T>(IEnumerator<T> enumerator, int chunkSize)
        {
            // Yields the current item first, then advances only while room remains, so no item is
            // skipped or read twice.
            do yield return enumerator.Current;
            while (chunkSize-- > 0 && enumerator.MoveNext());
        }

        /// <summary>
        /// Extracts a page of items from a collection based on pagination parameters.
        /// </summary>
        /// <param name="collection"></param>
        /// <param name="pageSize"></param>
        /// <param name="paging"></param>
        /// <returns></returns>
        public static IEnumerable<TObject> GetPagedCollection<TObject>(this IEnumerable<TObject> collection, int pageSize, int paging)
        {
            // paging is zero-based. With pageSize 20, paging 2 skips 40 items and returns items 41
            // to 60.
            return collection.Skip((paging) * pageSize).Take(pageSize);
        }

        /// <summary>
        /// Sorts an array of objects by their DateTime properties, specifically using the CreatedOn value
        /// from each array item's Value object compared against the CreatedOn from the provided reference object.
        /// Items with null values return false in the comparison (returned to the end of the array during Descending order sorting).
        /// </summary>
        /// <param name="array"></param>
        /// <param name="index"></param>
        /// <returns></returns>
		public static IOrderedEnumerable<KeyValuePair<TDate, TValue>> DateSort<TDate, TValue>(this IEnumerable<KeyValuePair<TDate, TValue>> array, KeyValuePair<TDate, TValue> index)
		{
            //return an ordered array of objects, when the first sorting parameter is the comparison of DateTimes of array objects to an index object, return any null values as false (to end of the array).
			return array.OrderBy(item => object.Equals(item.Value, null) || object.Equals(index.Value, null) ? false : ((OBROVIK.Utility.DomainModel.ModelData)(object)item.Value).CreatedOn.ToUniversalTime() <= ((OBROVIK.Utility.DomainModel.ModelData)(object)index.Value).CreatedOn.ToUniversalTime());
		}
    }
}
