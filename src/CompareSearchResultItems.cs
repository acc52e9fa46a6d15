/*
 * Orders package indices for sorting. Each comparer looks both indices up in the singleton's
 * PackagesList, compares one field, and multiplies the result by sign, so a sign of -1 reverses
 * the order. The tag and file comparers walk both index lists in step, compare the names found at
 * each index, and break ties by list length.
 */
using System;
using System.Collections.Generic;

namespace ScanNTagApplication
{
	public abstract class CompareSearchResultItems : IComparer<int>
	{
		/// <summary>
		/// Multiplier applied to every non-zero result; each derived constructor sets it.
		/// </summary>
		protected int sign;

		/// <summary>
		/// Derived classes list IComparer&lt;int&gt; again, so their own Compare replaces this one
		/// when called through the interface.
		/// </summary>
		int IComparer<int>.Compare(int x, int y)
		{
			throw new Exception("CompareSearchResultItems - Compare not implemented!");
		}
	}

	public class CompareSearchResultItemsByPackageName : CompareSearchResultItems, IComparer<int>
	{
		public CompareSearchResultItemsByPackageName(int sortSign)
		{
			sign = sortSign;
		}

		int IComparer<int>.Compare(int x, int y)
		{
			PackageMetaData r1 = OperationsMgrSingleton.Instance.Packages.PackagesList[x];
			PackageMetaData r2 = OperationsMgrSingleton.Instance.Packages.PackagesList[y];

			return sign * r1.name.CompareTo(r2.name);
		}
	}

	public class CompareSearchResultItemsByDate : CompareSearchResultItems, IComparer<int>
	{
		public CompareSearchResultItemsByDate(int sortSign)
		{
			sign = sortSign;
		}

		int IComparer<int>.Compare(int x, int y)
		{
			PackageMetaData r1 = OperationsMgrSingleton.Instance.Packages.PackagesList[x];
			PackageMetaData r2 = OperationsMgrSingleton.Instance.Packages.PackagesList[y];

			return sign * r1.date.CompareTo(r2.date);
		}
	}

	public class CompareSearchResultItemsByTags : CompareSearchResultItems, IComparer<int>
	{
		public CompareSearchResultItemsByTags(int sortSign)
		{
			sign = sortSign;
		}

		int IComparer<int>.Compare(int x, int y)
		{
			PackageMetaData r1 = OperationsMgrSingleton.Instance.Packages.PackagesList[x];
			PackageMetaData r2 = OperationsMgrSingleton.Instance.Packages.PackagesList[y];

			int iMin = Math.Min(r1.tags.Count, r2.tags.Count);

			for (int i = 0; i < iMin; ++i)
			{
				// Equal indices name the same entry, so the name lookup is skipped.
				if (r1.tags[i] == r2.tags[i])
					continue;

				int cmp = string.Compare(OperationsMgrSingleton.Instance.Tags.TagsList[r1.tags[i]].name, OperationsMgrSingleton.Instance.Tags.TagsList[r2.tags[i]].name);
				if (0 != cmp)
					return sign * cmp;
			}

			// All shared positions matched, so the shorter list sorts first: tags [a, b] against
			// [a, b, c] gives -sign.
			if (r1.tags.Count == r2.tags.Count)
				return 0;
			else if (r1.tags.Count < r2.tags.Count)
				return sign * -1;

			return sign;
		}
	}

	public class CompareSearchResultItemsByFiles : CompareSearchResultItems, IComparer<int>
	{
		public CompareSearchResultItemsByFiles(int sortSign)
		{
			sign = sortSign;
		}

		int IComparer<int>.Compare(int x, int y)
		{
			PackageMetaData r1 = OperationsMgrSingleton.Instance.Packages.PackagesList[x];
			PackageMetaData r2 = OperationsMgrSingleton.Instance.Packages.PackagesList[y];

			int iMin = Math.Min(r1.files.Count, r2.files.Count);

			for (int i = 0; i < iMin; ++i)
			{
				// Same walk as the tag comparer, with names taken from FilesList.
				if (r1.files[i] == r2.files[i])
					continue;

				int cmp = string.Compare(OperationsMgrSingleton.Instance.Packages.FilesList[r1.files[i]].name, OperationsMgrSingleton.Instance.Packages.FilesList[r2.files[i]].name);
				if (0 != cmp)
					return sign * cmp;
			}

			if (r1.files.Count == r2.files.Count)
				return 0;
			else if (r1.files.Count < r2.files.Count)
				return sign * -1;

			return sign;
		}
	}
}
