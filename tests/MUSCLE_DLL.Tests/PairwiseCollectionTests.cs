/*
 * Tests PairwiseCollection's two modes with xUnit facts. One list yields each unordered pair of
 * distinct positions in index order. Two lists yield their cross product, with the first list as
 * the outer loop. The facts also check that the tested inputs giving no pair are rejected, and
 * that both enumerators throw InvalidOperationException from Current outside the sequence, with
 * the message prefixes shown.
 */
using System;
using System.Collections.Generic;
using Utils;
using Xunit;

namespace MUSCLE_DLL.Tests
{
	public class PairwiseCollectionTests
	{
		[Fact]
		public void SingleListGivesEveryUniquePairInOrder()
		{
			PairwiseCollection<string> pairs = new PairwiseCollection<string>(new List<string> { "a", "b", "c", "d" });
			List<string> names = new List<string>();
			foreach (Pair<string, string> pair in pairs)
				names.Add(pair.A + pair.B);
			// Four items give 4 * 3 / 2 = 6 pairs, each item matched with every later one.
			Assert.Equal(new string[] { "ab", "ac", "ad", "bc", "bd", "cd" }, names);
			// A lone item forms no pair, and the constructor throws instead of producing an empty
			// sequence.
			Assert.Throws<ArgumentException>(() => new PairwiseCollection<string>(new List<string> { "a" }));
		}

		[Fact]
		public void SingleListEnumeratorCurrentThrowsOutsideTheSequenceAndResetStartsOver()
		{
			IEnumerator<Pair<int, int>> enumerator = new PairwiseCollection<int>(new List<int> { 1, 2 }).GetEnumerator();
			InvalidOperationException before = Assert.Throws<InvalidOperationException>(() => enumerator.Current);
			Assert.StartsWith("MoveNext must be called", before.Message);
			Assert.True(enumerator.MoveNext());
			// Two items give exactly one pair, so the second MoveNext ends the sequence.
			Assert.False(enumerator.MoveNext());
			InvalidOperationException after = Assert.Throws<InvalidOperationException>(() => enumerator.Current);
			Assert.StartsWith("Current value is undefined", after.Message);
			// Reset rewinds to before the first pair, so the next MoveNext yields (1, 2) again.
			enumerator.Reset();
			Assert.True(enumerator.MoveNext());
			Assert.Equal(2, enumerator.Current.B);
		}

		[Fact]
		public void TwoListsGiveEveryPairAcrossThemWithTheFirstListOuter()
		{
			PairwiseCollection<int> pairs = new PairwiseCollection<int>(new List<int> { 1, 2 }, new List<int> { 10, 20, 30 });
			List<int> sums = new List<int>();
			foreach (Pair<int, int> pair in pairs)
				sums.Add(pair.A + pair.B);
			// 1 pairs with 10, 20 and 30 before 2 does.
			Assert.Equal(new int[] { 11, 21, 31, 12, 22, 32 }, sums);
			Assert.Throws<ArgumentException>(() => new PairwiseCollection<int>(new List<int> { 1 }, new List<int>()));
		}

		[Fact]
		public void TwoListEnumeratorCurrentAsksForMoveNextBeforeItAndAfterReset()
		{
			IEnumerator<Pair<int, int>> enumerator = new PairwiseCollection<int>(new List<int> { 1, 2 }, new List<int> { 10, 20 }).GetEnumerator();
			InvalidOperationException before = Assert.Throws<InvalidOperationException>(() => enumerator.Current);
			Assert.StartsWith("MoveNext must be called", before.Message);
			Assert.True(enumerator.MoveNext());
			enumerator.Reset();
			// After Reset, this enumerator reports the before-start message, not the after-end
			// one.
			InvalidOperationException afterReset = Assert.Throws<InvalidOperationException>(() => enumerator.Current);
			Assert.StartsWith("MoveNext must be called", afterReset.Message);
			Assert.True(enumerator.MoveNext());
			Assert.Equal(10, enumerator.Current.B);
		}
	}
}
