using System;
using System.Collections.Generic;
using System.Collections;

namespace Utils
{
	public class Utils
	{

		/// <summary>
		/// Returns true if elements of the source array were changed.
		/// This function is useful to save calls to a computationally
		/// expensive RecalculateArrayIfValuesChanged routine when no
		/// changes were made.
		/// </summary>
		public bool CopyArrayRange(IList source, double[] destination, ArrayToArrayMap map)
		{
			// Compares cells only until the first difference; after that the result is already
			// true, so the remaining cells are copied unchecked. A NaN destination cell never
			// equals its source, so it always counts as a change.
			bool valuesHaveChanged = false;
			int i = map.SourceIndex;
			int j = map.DestinationIndex;
			int c = 0;
			double sourceValue;
			// Put a 'break' condition at the midpoint of the loop.
			for( ; c < map.CopyCount; c++ )
			{
					sourceValue = Convert.ToDouble(source[i]);
					if( destination[j] != sourceValue)
					{
							valuesHaveChanged = true;
							destination[j] = sourceValue;
							// The break skips the for-loop increment, so c, i and j are advanced
							// here; if cell 0 differs, the while loop resumes at 1.
							c++;	// for this to work, we increment the loop variable 'c' without saving
							//  the result of doing so.
							i++;
							j++;
							break; // break out to a faster loop 
					}
					i++;
					j++;
			}
			while(c < map.CopyCount)
			{
					destination[j] = Convert.ToDouble(source[i]); // this is the faster loop, no more checking of values whether to recalc
				i++;
				j++;
				c++;
			}
			return valuesHaveChanged;
		}

		public void CopyToDoubleArray(IList source, double[] destination, ArrayToArrayMap map)
		{
			int i = map.SourceIndex;
			int j = map.DestinationIndex;
			for (int c = 0; c < map.CopyCount; c++)
			{
				destination[j] = Convert.ToDouble(source[i]);
				i++;
				j++;
			}
		}

		/// <summary>
		/// The "source" object might contain a variety of value types in its cells.
		/// Use Convert.ToDouble() to copy its values into a value-typed list.
		/// The list may be any value type, it only needs to implement IList<double>
		/// so it can use the indexer.
		/// </summary>
		public void CopyMixedValueTypeListToDoubleArray(IList heterogeneousSource, IList<double> destination)
		{
			for (int i = 0; i < heterogeneousSource.Count; i++)
			{
				// Writes by index and does not add, so destination must be at least as long as the
				// source.
				destination[i] = Convert.ToDouble(heterogeneousSource[i]);
			}
		}

		public void CopyMappedDataFromSource(IList destination, int?[] mapDestinationToSourceIndices, IList source)
		{
			// The conversion is chosen from destination[0], so destination must be non-empty with
			// a non-null first cell. Other element types leave destination untouched.
			Type destinationType = destination[0].GetType();
			if (destinationType == typeof(System.Object))
			{
				// A null map entry leaves that destination cell unchanged.
				for (int c = 0; c < mapDestinationToSourceIndices.Length; c++)
					if (mapDestinationToSourceIndices[c].HasValue)
						destination[c] = source[mapDestinationToSourceIndices[c].Value];
				return;
			}
			if (destinationType == typeof(double))
			{
				for (int c = 0; c < mapDestinationToSourceIndices.Length; c++)
					if (mapDestinationToSourceIndices[c].HasValue)
						destination[c] = Convert.ToDouble(source[mapDestinationToSourceIndices[c].Value]);
				return;
			}
			if (destinationType == typeof(int))
			{
				for (int c = 0; c < mapDestinationToSourceIndices.Length; c++)
					if (mapDestinationToSourceIndices[c].HasValue)
						destination[c] = Convert.ToInt32(source[mapDestinationToSourceIndices[c].Value]);
				return;
			}
			return;
		}

		public void CopyMappedDataFromSource<T>(IList destination, int?[] mapDestinationToSourceIndices, IList source)
		{
			// Takes the conversion from T, so an empty or null first cell does not matter here.
			Type destinationType = typeof(T);
			if (destinationType == typeof(System.Object))
			{
				for (int c = 0; c < mapDestinationToSourceIndices.Length; c++)
					if (mapDestinationToSourceIndices[c].HasValue)
						destination[c] = source[mapDestinationToSourceIndices[c].Value];
				return;
			}
			if (destinationType == typeof(double))
			{
				for (int c = 0; c < mapDestinationToSourceIndices.Length; c++)
					if (mapDestinationToSourceIndices[c].HasValue)
						destination[c] = Convert.ToDouble(source[mapDestinationToSourceIndices[c].Value]);
				return;
			}
			if (destinationType == typeof(int))
			{
				for (int c = 0; c < mapDestinationToSourceIndices.Length; c++)
					if (mapDestinationToSourceIndices[c].HasValue)
						destination[c] = Convert.ToInt32(source[mapDestinationToSourceIndices[c].Value]);
				return;
			}
			return;
		}

		public void CopyCrossArrayRange(IList source1, IList source2, double[] destination, ArrayToArrayMap map)
		{
			int i=map.SourceIndex;
			int j=map.DestinationIndex;
			for (int c = 0; c < map.CopyCount; c++)
			{
				// Both sources are read at the same index. Convert.ToInt32 rounds doubles, so 2.4
				// and 2.0 compare equal and give 1.
				int source1Val = Convert.ToInt32(source1[i]);
				int source2Val = Convert.ToInt32(source2[i]);
				destination[j] = (source1Val == source2Val) ? 1 : 0;
				i++;
				j++;
			}
		}
		


		public List<ArrayToArrayMap> GetVectorMap(Dictionary<string, int[][]> coeffMap, string dataReferenceName)
		{
			List<ArrayToArrayMap> map = new List<ArrayToArrayMap>();
			// An unknown name yields an empty list rather than an exception.
			if (!coeffMap.ContainsKey(dataReferenceName))
				return map;
			foreach (int[] listcoeffs in coeffMap[dataReferenceName])
			{
				ArrayToArrayMap newmap = new ArrayToArrayMap(listcoeffs);
				map.Add(newmap);
			}
			return map;
		}

		public bool StringArraysAreEqualIgnoringCase(IList<string> a, IList<string> b)
		{
			if (a == null || b == null) return false;
			if (a.Count != b.Count) return false;
			int count = a.Count;
			for (int i = 0; i < count; i++)
			{
				// Case is ignored using the current culture; two nulls compare equal.
				int c = string.Compare(a[i], b[i], /*ignoreCase*/ true);
				if (c != 0)
					return false;
			}
			return true;
		}

		public double[] PrepareInitialValueVector(int length)
		{
			double[] initialValues = new double[length];
			for (int i = 0; i < length; i++)
				initialValues[i] = Double.NaN;
			return initialValues;
		}

		public int[] PrepareInitialValueVectorInt(int length)
		{
			int[] initialValues = new int[length];
			// Int32.MaxValue marks unset cells, since int has no NaN.
			for (int i = 0; i < length; i++)
				initialValues[i] = Int32.MaxValue;
			return initialValues;
		}

		public List<int> ConvertObjectArrayToInt(object[] intVals)
		{

			List<int> values = new List<int>(intVals.Length);
			foreach (object ival in intVals) {
				// Only boxed long or int are accepted; any other type throws InvalidCastException,
				// and a null throws at GetType. Longs outside int range wrap in the default
				// unchecked context.
				if (ival.GetType() == typeof(long)) {
					values.Add((int)((long)ival));
				}
				else {
					values.Add((int)ival);
				}
			}
			return values;
		}

		public T ParseEnum<T>(object name)
		{
			// Also accepts numeric strings and comma-separated flag names; matching is
			// case-sensitive.
			return (T)Enum.Parse(typeof(T), name.ToString());
		}

		/// <summary>
		/// returns a dictionary containing local references (in terms of the index in the list) sorted by 
		/// table values for a specfied column index
		/// </summary>
		/// <param name="columnIndex">containing the table value of interest, we want the local index grouped by this value</param>
		public Dictionary<int, List<IList>> CreateDictionaryFromList(List<IList> listForZone, int columnIndex)
		{
			Dictionary<int, List<IList>> myIndex = new Dictionary<int, List<IList>>();
			foreach (IList ml in listForZone) {
				// Rows keep their input order within each group.
				int zoneID =  Convert.ToInt32(ml[columnIndex]);
				if ( !myIndex.ContainsKey(zoneID) ) {
					myIndex[zoneID] = new List<IList>();
				}
				myIndex[zoneID].Add(ml);
			}
			return myIndex;
		}




	}
}
