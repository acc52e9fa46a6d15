/*
 * Specialises DoubleList for string keys compared without regard to letter case. It adds prefix
 * completion, which scans each sorted list from the prefix's insertion point while keys still
 * start with the prefix. Completion stops once the shared result list holds maxCompletions pairs.
 */
using System;
using System.Collections.Generic;

namespace ScanNTagApplication
{
    class DoubleStringList<V> : DoubleList<string, V> where V : IComparable<V>
    {
        /// <summary>
        /// Makes every stored pair and search probe a CaseInsensitivePair, so sorting and searching
        /// ignore letter case.
        /// </summary>
        override protected SNTKeyValuePair<string, V> CreateNewPair(string key, V value)
        {
            CaseInsensitivePair<V> res = new CaseInsensitivePair<V>(key, value);

            return res;
        }

        /// <summary>
        /// Appends to resList without clearing it. A pair is skipped when it compares equal to the
        /// last pair added, which drops adjacent duplicate keys.
        /// </summary>
        private bool GetCompletions (string prefix, int maxCompletions, List<SNTKeyValuePair<string, V>> resList, List<SNTKeyValuePair<string, V>> sortedRepository)
        {
            SNTKeyValuePair<string, V> kv = new SNTKeyValuePair<string, V>(prefix, default (V));

            int foundInd = FirstOccurenceBinarySearch(kv, sortedRepository);

            // If no exact match was found - start searching in the next index (an index that potentialy starts with the prefix)...
            if (foundInd < 0)
                foundInd = ~foundInd;

            // Uses StartsWith with ignoreCase set to true. The loop ends at the first key that
            // lacks the prefix, because matching keys sit together in sorted order.
            while (foundInd < sortedRepository.Count && sortedRepository[foundInd].Key.StartsWith(prefix, true, null) && resList.Count < maxCompletions)
            {
                if (sortedRepository[foundInd].activeRecord)
                {
                    // Add to results iff this key wasn't added yet AND it's not deleted...
                    if (resList.Count == 0 || resList[resList.Count-1].CompareTo(sortedRepository[foundInd]) != 0)
                        resList.Add(sortedRepository[foundInd]);
                }

                foundInd++;
            }

            return resList.Count > 0;
        }
        
        public bool GetCompletions(string prefix, int maxCompletions, List<SNTKeyValuePair<string, V>> resList)
        {
            // The limit applies to the total count in resList, so the secondary list only fills
            // whatever room the primary list leaves.
            GetCompletions(prefix.ToLower(), maxCompletions, resList, primaryList);
            GetCompletions(prefix.ToLower(), maxCompletions, resList, secondaryList);

            return resList.Count > 0;
        }

        override public void SortPrimary()
        {
            // Binary searches on the primary list expect the same order that the case-insensitive
            // pairs compare by.
            primaryList.Sort(new CaseInsensitiveSNTPairComparer<V>());
        }
    }
}
