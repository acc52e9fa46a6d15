using System;
using System.Collections.Generic;

namespace ScanNTagApplication
{
	/// <summary>
	/// used widely in lieu of KeyValuePair because in .net 2.0 IComparable is not used with KeyValuePairs
	/// </summary>
	internal class SNTKeyValuePair<K,V> : Record, IComparable<SNTKeyValuePair<K,V>> where K : IComparable<K>
	{
		public K Key = default(K);
		public V Value = default(V);
		
		public SNTKeyValuePair(K key, V value)
		{
			Key = key;
			Value = value;
		}

		/// <summary>
		/// Ordering uses only Key; Value is ignored.
		/// </summary>
		public virtual int CompareTo(SNTKeyValuePair<K,V> sntKeyValuePair)
		{
			return Key.CompareTo(sntKeyValuePair.Key);
		}
	}

	/// <summary>
	/// used in SNTKeyValuePair collections where the key will be case insensitive
	/// </summary>
	internal class CaseInsensitivePair<V> : SNTKeyValuePair<string, V>
	{
		public CaseInsensitivePair(string key, V value) : base (key, value)
		{}

		/// <summary>
		/// Keys differing only in case compare as equal.
		/// </summary>
		public override int CompareTo(SNTKeyValuePair<string,V> sntKeyValuePair)
		{
			//use case insensitive comparison
			return (String.Compare(Key, sntKeyValuePair.Key, true));
		}
	}

	/// <summary>
	/// default for SNTKeyValuePair collections
	/// </summary>
	internal class SNTKeyValuePairComparer<K, V> : IComparer<SNTKeyValuePair<K, V>> where K : IComparable<K> where V : IComparable<V>
	{
		public virtual int Compare(SNTKeyValuePair<K,V> x, SNTKeyValuePair<K,V> y)
		{
			// This calls x's virtual CompareTo, so a CaseInsensitivePair on the left gets
			// case-insensitive ordering.
			return (x.CompareTo(y));
		}
	}

	/// <summary>
	/// used for case insensitive comparisons
	/// </summary>
	internal class CaseInsensitiveSNTPairComparer<V> : SNTKeyValuePairComparer<string, V> where V : IComparable<V>
	{
		public override int Compare(SNTKeyValuePair<string,V> x, SNTKeyValuePair<string,V> y)
		{
			//use case insensitive comparison
			return (string.Compare(x.Key, y.Key, true));
		}
	}
}
