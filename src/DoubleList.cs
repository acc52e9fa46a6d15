/*
 * Keeps a multimap of key/value pairs in two lists. The primary list is loaded in bulk and sorted
 * once by SortPrimary. The secondary list stays sorted because AddData inserts each pair at its
 * sorted position. Lookups and deletions binary-search each list, step back to the first matching
 * pair and scan forward over the run of equal pairs. Deletion only clears a pair's activeRecord
 * flag, so pairs stay in place and every reader skips inactive ones. The enumerator merges both
 * sorted lists into one ordered stream, and primary-list searches are valid only once SortPrimary
 * has run after the last AddPrimaryData.
 */
using System;
using System.Collections.Generic;

namespace ScanNTagApplication
{
    /// <summary>
    /// K and V must both be comparable: pairs are ordered by their own CompareTo, and deletion also
    /// matches values with V.CompareTo.
    /// </summary>
    class DoubleList<K, V> : IEnumerable<SNTKeyValuePair<K, V>> where K : IComparable<K> where V : IComparable<V>
    {
        /// <summary>
        /// Filled by AddPrimaryData in arrival order and unsorted until SortPrimary is called, so
        /// binary searches on it depend on that call.
        /// </summary>
        protected List<SNTKeyValuePair<K, V>> primaryList = new List<SNTKeyValuePair<K, V>>();
        /// <summary>
        /// Always sorted, because AddData inserts each pair at its binary-search position.
        /// </summary>
        protected List<SNTKeyValuePair<K, V>> secondaryList = new List<SNTKeyValuePair<K, V>>();
        /// <summary>
        /// Every stored pair and every search probe is made here, so a subclass can change how
        /// pairs compare (DoubleStringList returns case-insensitive pairs).
        /// </summary>
        virtual protected SNTKeyValuePair<K, V> CreateNewPair(K key, V value)
        {
            return new SNTKeyValuePair<K, V>(key, value);
        }

        /// <summary>
        /// Returns the index of the first pair that compares equal to kvp, or the negative
        /// complement of the insertion point when none does. List.BinarySearch may land anywhere in
        /// a run of equal pairs: for keys [a, b, b, b, c], searching for b may return 2, and the
        /// loop below steps back to 1.
        /// </summary>
        virtual protected int FirstOccurenceBinarySearch(SNTKeyValuePair<K, V> kvp, List<SNTKeyValuePair<K, V>> sortedRepository)
        {
            // First - use regular binary search to find corresponding index...
            int binarySearchIndex = sortedRepository.BinarySearch(kvp);

            // Now - move back until first occurrence...
            if (binarySearchIndex < 0)
                return binarySearchIndex;
            else
            {
                while (binarySearchIndex > 0)
                {
                    // If found corresponding kvp in the prior index - decrement binarySearchIndex...
                    if (sortedRepository[binarySearchIndex - 1].CompareTo(kvp) == 0)
                        binarySearchIndex--;
                    else
                        break;
                }

                return binarySearchIndex;
            }
        }

        /// <summary>
        /// Appends the values of matching active pairs to resultsList without clearing it, so the
        /// public overload can gather results from both lists into one list.
        /// </summary>
        private void GetKeyValues(K key, List<V> resultsList, List<SNTKeyValuePair<K, V>> sortedRepository)
        {
            // Search probe whose value is the default placeholder; the pair's CompareTo alone
            // decides which stored pairs count as matches.
            SNTKeyValuePair<K, V> kv = CreateNewPair(key, default(V));

            int foundIndex = FirstOccurenceBinarySearch(kv, sortedRepository);

            while (foundIndex >= 0)
            {
                if (sortedRepository[foundIndex].activeRecord)
                    resultsList.Add(sortedRepository[foundIndex].Value);

                foundIndex++;
                // Stops at the end of the list or at the first pair that no longer compares equal
                // to the probe, since equal pairs sit together in sorted order.
                if (foundIndex >= sortedRepository.Count || sortedRepository[foundIndex].CompareTo(kv) != 0)
                    break; // no more matching...
            }
        }

        /// <summary>
        /// Deactivates every active pair in the run whose value also compares equal to value, so
        /// identical duplicates are all removed, and returns whether any were.
        /// </summary>
        private bool DeleteKeyValue(K key, V value, List<SNTKeyValuePair<K, V>> sortedRepository)
        {
            bool res = false;

            SNTKeyValuePair<K, V> kv = CreateNewPair(key, value);

            int foundIndex = FirstOccurenceBinarySearch(kv, sortedRepository);

            while (foundIndex >= 0)
            {
                // If the exact pair is found - delete it...
                if (sortedRepository[foundIndex].activeRecord && sortedRepository[foundIndex].Value.CompareTo(value) == 0)
                {
                    // Soft delete: the pair stays in the list, so the indices and sort order other
                    // searches rely on are unchanged.
                    sortedRepository[foundIndex].activeRecord = false;
                    res = true;
                }

                foundIndex++;
                if (foundIndex >= sortedRepository.Count || sortedRepository[foundIndex].CompareTo(kv) != 0)
                    break; // no more matching... exit
            }

            return res;
        }

        // Accessors ------------------------------------

        public int Capacity
        {
            // Covers only the primary list, so it is useful for presizing before a bulk
            // AddPrimaryData load.
            get { return primaryList.Capacity; }
            set { primaryList.Capacity = value; }
        }

        /// <summary>
        /// Read-only lookup that needs exactly one active value for the key across both lists. No
        /// match, or two or more, throws ArgumentException; for example, a key added once to each
        /// list throws.
        /// </summary>
        public V this[K key]
        {
            get
            {
                List<V> valuesList = new List<V>();

                GetKeyValues(key, valuesList);

                if (valuesList.Count == 1)
                    return valuesList[0];
                else
                    throw new ArgumentException("Key is not found or occur more than once!");
            }
        }

        /// <summary>
        /// Appends without sorting, so SortPrimary must run after the last call and before any
        /// lookup, deletion or enumeration.
        /// </summary>
        public void AddPrimaryData(K key, V value)
        {
            SNTKeyValuePair<K, V> kvp = CreateNewPair(key, value);
            primaryList.Add(kvp);
        }

        /// <summary>
        /// Sorts with SNTKeyValuePairComparer; a subclass overrides this to use a comparer that
        /// matches its own pair type.
        /// </summary>
        virtual public void SortPrimary()
        {
            primaryList.Sort(new SNTKeyValuePairComparer<K, V>());
        }

        public void AddData(K key, V value)
        {
            SNTKeyValuePair<K, V> kvp = CreateNewPair(key, value);

            // A negative result is the complement of the insertion point, so -3 becomes 2. A
            // non-negative result is the index of an equal pair, and inserting there places the
            // new pair before it.
            int index = secondaryList.BinarySearch(kvp);
            if (index < 0)
                index = ~index;

            secondaryList.Insert(index, kvp);
        }

        /// <summary>
        /// True when at least one active value exists for key in either list.
        /// </summary>
        public bool IsKeyExists (K key)
        {
            List<V> valuesList = new List<V>();

            GetKeyValues(key, valuesList);

            return valuesList.Count > 0;
        }

        /// <summary>
        /// Clears valuesList, then gathers active values from the primary list first and the
        /// secondary list second, and returns whether any were found.
        /// </summary>
        public bool GetKeyValues(K key, List<V> valuesList)
        {
            valuesList.Clear();

            GetKeyValues(key, valuesList, primaryList);
            GetKeyValues(key, valuesList, secondaryList);

            return valuesList.Count > 0;
        }

        public bool DeleteKeyValue(K key, V value)
        {
            bool res = DeleteKeyValue(key, value, primaryList);
            // The || short-circuits, so the secondary list is searched only when nothing was
            // deleted from the primary list.
            res = res || DeleteKeyValue(key, value, secondaryList);

            return res;
        }

        /// <summary>
        /// Moves value from key to newKey by soft-deleting the old pair and inserting a new pair
        /// into the secondary list; nothing is added when no active pair matched.
        /// </summary>
        public bool ChangeKeyValue(K key, V value, K newKey)
        {
            bool res = DeleteKeyValue(key, value, primaryList);
            res = res || DeleteKeyValue(key, value, secondaryList);

            if (res)
                AddData(newKey, value);

            return res;
        }

        // IEnumerable<SNTKeyValuePair<K, V>> Members ------------------------------------------------------------------------

        public IEnumerator<SNTKeyValuePair<K, V>> GetEnumerator()
        {
            // Two-way merge of the sorted lists, in which the primary entry is yielded first when
            // pairs compare equal. Each step advances exactly one index, including past inactive
            // pairs, so the loop ends after as many steps as both lists hold together.
            int primaryIndex = 0, secondaryIndex = 0;

            // Scan both lists while progressing synchronized...
            while (primaryIndex < primaryList.Count || secondaryIndex < secondaryList.Count)
            {
                if (primaryIndex >= primaryList.Count) // if primary is done - loop over rest of secondary...
                {
                    // Return item only if not marked for deletion...
                    if (secondaryList[secondaryIndex].activeRecord)
                        yield return secondaryList[secondaryIndex];

                    secondaryIndex++;
                }
                else if (secondaryIndex >= secondaryList.Count) // if secondary is done - loop over rest of primary...
                {
                    // Return item only if not marked for deletion...
                    if (primaryList[primaryIndex].activeRecord)
                        yield return primaryList[primaryIndex];

                    primaryIndex++;
                }
                else if (primaryList[primaryIndex].CompareTo(secondaryList[secondaryIndex]) <= 0)
                {
                    // Return item only if not marked for deletion...
                    if (primaryList[primaryIndex].activeRecord)
                        yield return primaryList[primaryIndex];

                    primaryIndex++;
                }
                else
                {
                    // Return item only if not marked for deletion...
                    if (secondaryList[secondaryIndex].activeRecord)
                        yield return secondaryList[secondaryIndex];

                    secondaryIndex++;
                }
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        // -----------------------------------------------------------------------------------------------------------------------
    }
}
