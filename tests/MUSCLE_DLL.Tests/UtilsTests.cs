/*
 * Exercises the Utils helpers and ArrayToArrayMap through xUnit facts, one per behaviour. Most
 * facts build small object arrays holding mixed boxed numbers (int, long, float, double). They
 * then check that each helper converts these to the target type, touches only the mapped positions
 * and leaves the rest alone. The map's three values read as source start, destination start and
 * length.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Utils;
using Xunit;

namespace MUSCLE_DLL.Tests
{
	public class UtilsTests
	{
		/// <summary>
		/// xUnit builds a new instance of the test class for each fact, so no state carries over
		/// between facts.
		/// </summary>
		Utils.Utils utils = new Utils.Utils();

		[Fact]
		public void ArrayToArrayMapMapsIndicesInsideTheRangeOnly()
		{
			ArrayToArrayMap map = new ArrayToArrayMap(2, 5, 3);
			// The int-array constructor takes the same three values in the same order.
			ArrayToArrayMap fromValues = new ArrayToArrayMap(new int[] { 2, 5, 3 });
			Assert.Equal(map, fromValues);
			Assert.Equal(5, map.GetDestinationIndexGivenSourceIndex(2));
			// Source 4 is the last index of range 2..4 and maps to 5 + (4 - 2) = 7, while index 5
			// lies one past the range.
			Assert.Equal(7, map.GetDestinationIndexGivenSourceIndex(4));
			Assert.Equal(-1, map.GetDestinationIndexGivenSourceIndex(1));
			Assert.Equal(-1, map.GetDestinationIndexGivenSourceIndex(5));
		}

		[Fact]
		public void CopyArrayRangeCopiesTheRangeAndTellsWhetherValuesChanged()
		{
			object[] source = new object[] { 9, 1, 2L, 3.5f };
			double[] destination = utils.PrepareInitialValueVector(4);
			ArrayToArrayMap map = new ArrayToArrayMap(1, 0, 3);
			// The destination starts as NaN, so the first copy counts as a change.
			Assert.True(utils.CopyArrayRange(source, destination, map));
			Assert.Equal(new double[] { 1, 2, 3.5 }, destination[0..3]);
			// Slot 3 is outside the map and keeps its unset NaN.
			Assert.True(double.IsNaN(destination[3]));
			// Copying identical values again reports no change.
			Assert.False(utils.CopyArrayRange(source, destination, map));
			source[1] = 5;
			source[3] = 6;
			// Two of the three mapped values differ, which is enough for true.
			Assert.True(utils.CopyArrayRange(source, destination, map));
			Assert.Equal(new double[] { 5, 2, 6 }, destination[0..3]);
		}

		[Fact]
		public void CopyToDoubleArrayCopiesOnlyTheMappedRange()
		{
			double[] destination = new double[] { 7, 7, 7, 7 };
			utils.CopyToDoubleArray(new object[] { 1, 2L, 3.5f, 4m }, destination, new ArrayToArrayMap(1, 2, 2));
			// Only source 1 and 2 (2L, 3.5f) reach destination 2 and 3, and the decimal at source
			// 3 is never read.
			Assert.Equal(new double[] { 7, 7, 2, 3.5 }, destination);
		}

		[Fact]
		public void CopyMixedValueTypeListToDoubleArrayConvertsEachValue()
		{
			List<double> destination = new List<double> { 0, 0, 0 };
			utils.CopyMixedValueTypeListToDoubleArray(new object[] { 1, 2L, 0.5f }, destination);
			Assert.Equal(new double[] { 1, 2, 0.5 }, destination);
		}

		[Fact]
		public void CopyMappedDataFromSourceTakesTheTypeFromTheDestinationsFirstElement()
		{
			object[] source = new object[] { 10, 20L, 3.0 };
			// Entry i names the source index for destination i, and null leaves that destination
			// element as it was.
			int?[] map = new int?[] { 2, null, 0 };
			double[] doubles = new double[] { 0, -1, 0 };
			utils.CopyMappedDataFromSource(doubles, map, source);
			Assert.Equal(new double[] { 3, -1, 10 }, doubles);
			int[] ints = new int[] { 0, -1, 0 };
			utils.CopyMappedDataFromSource(ints, map, source);
			// The double 3.0 is converted to int 3, and -1 survives under the null entry.
			Assert.Equal(new int[] { 3, -1, 10 }, ints);
			object[] objects = new object[] { new object(), "x", new object() };
			utils.CopyMappedDataFromSource(objects, map, source);
			// Object destinations receive the source object itself, not a converted copy.
			Assert.Same(source[2], objects[0]);
			Assert.Equal("x", objects[1]);
			string[] strings = new string[] { "a", "b", "c" };
			utils.CopyMappedDataFromSource(strings, map, source);
			// A string destination is left wholly unchanged.
			Assert.Equal(new string[] { "a", "b", "c" }, strings);
		}

		[Fact]
		public void CopyMappedDataFromSourceOfTTakesTheTypeFromT()
		{
			object[] source = new object[] { 10, 20L, 3.0 };
			int?[] map = new int?[] { 2, null, 0 };
			List<double> doubles = new List<double> { 0, -1, 0 };
			utils.CopyMappedDataFromSource<double>(doubles, map, source);
			Assert.Equal(new double[] { 3, -1, 10 }, doubles);
			int[] ints = new int[] { 0, -1, 0 };
			utils.CopyMappedDataFromSource<int>(ints, map, source);
			Assert.Equal(new int[] { 3, -1, 10 }, ints);
			object[] objects = new object[] { "a", "b", "c" };
			utils.CopyMappedDataFromSource<object>(objects, map, source);
			// With T as object, the boxed 3.0 and 10 are stored as they are.
			Assert.Equal(new object[] { 3.0, "b", 10 }, objects);
		}

		[Fact]
		public void CopyCrossArrayRangeMarksWhereTheSourcesAgree()
		{
			double[] destination = new double[3];
			// Compares sources index by index over 1..3: 2 vs 5L gives 0, 3 vs 3 gives 1, and 4 vs
			// 0 gives 0, while the matching 1s at index 0 fall outside the range.
			utils.CopyCrossArrayRange(new object[] { 1, 2, 3, 4 }, new object[] { 1, 5L, 3, 0 }, destination, new ArrayToArrayMap(1, 0, 3));
			Assert.Equal(new double[] { 0, 1, 0 }, destination);
		}

		[Fact]
		public void GetVectorMapGivesOneMapPerCoefficientTriple()
		{
			Dictionary<string, int[][]> coeffMap = new Dictionary<string, int[][]>();
			coeffMap["zone"] = new int[][] { new int[] { 0, 1, 2 }, new int[] { 3, 4, 5 } };
			List<ArrayToArrayMap> maps = utils.GetVectorMap(coeffMap, "zone");
			Assert.Equal(new ArrayToArrayMap[] { new ArrayToArrayMap(0, 1, 2), new ArrayToArrayMap(3, 4, 5) }, maps);
			// A key with no entry yields an empty list rather than throwing.
			Assert.Empty(utils.GetVectorMap(coeffMap, "other"));
		}

		[Fact]
		public void StringArraysAreEqualIgnoringCaseOnlyForTheSameItems()
		{
			string[] a = new string[] { "Ab", "c" };
			Assert.True(utils.StringArraysAreEqualIgnoringCase(a, new string[] { "aB", "C" }));
			Assert.False(utils.StringArraysAreEqualIgnoringCase(a, new string[] { "aB", "d" }));
			// Arrays of different lengths, or a null array, count as unequal.
			Assert.False(utils.StringArraysAreEqualIgnoringCase(a, new string[] { "aB" }));
			Assert.False(utils.StringArraysAreEqualIgnoringCase(a, null));
		}

		[Fact]
		public void PrepareInitialValueVectorsFillWithTheUnsetValue()
		{
			// NaN marks an unset double and int.MaxValue an unset int.
			Assert.Equal(new double[] { double.NaN, double.NaN }, utils.PrepareInitialValueVector(2));
			Assert.Equal(new int[] { int.MaxValue, int.MaxValue }, utils.PrepareInitialValueVectorInt(2));
		}

		[Fact]
		public void ConvertObjectArrayToIntTakesIntsAndLongs()
		{
			Assert.Equal(new int[] { 1, 2, 3 }, utils.ConvertObjectArrayToInt(new object[] { 1, 2L, 3 }));
		}

		[Fact]
		public void ParseEnumTakesANameOrANumber()
		{
			Assert.Equal(DayOfWeek.Monday, utils.ParseEnum<DayOfWeek>("Monday"));
			// DayOfWeek numbers start at Sunday = 0, so 2 is Tuesday.
			Assert.Equal(DayOfWeek.Tuesday, utils.ParseEnum<DayOfWeek>(2));
			Assert.Throws<ArgumentException>(() => utils.ParseEnum<DayOfWeek>("Someday"));
		}

		[Fact]
		public void CreateDictionaryFromListGroupsRowsByAColumn()
		{
			IList a = new object[] { "a", 1 };
			IList b = new object[] { "b", 2L };
			IList c = new object[] { "c", 1.0 };
			// Column 1 holds 1, 2L and 1.0, and 1 and 1.0 share key 1, so rows a and c group
			// together in input order.
			Dictionary<int, List<IList>> groups = utils.CreateDictionaryFromList(new List<IList> { a, b, c }, 1);
			Assert.Equal(2, groups.Count);
			Assert.Equal(new List<IList> { a, c }, groups[1]);
			Assert.Equal(new List<IList> { b }, groups[2]);
		}
	}
}
