/*
 * Enumerates pairs of list elements in one of two ways: every unordered pair of one list, with
 * indices i<j in increasing order, or the full cross product of two lists, with the first list
 * outer. PairwiseCollection holds the list or lists and builds a fresh nested enumerator on each
 * GetEnumerator call, choosing by whether the second list is null. The enumerators keep only index
 * state over the shared lists. Current builds a new Pair on each read and throws before the first
 * MoveNext or after the end.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Utils
{
	 /// <summary>
	 /// The Pair class allows for the creation of an enumerable collection of pairs of objects in defined order.
	 /// ListPairEnumerator<T> allows for the enumeration of every unique pair in a list of type T.
	 /// </summary>
	 public class Pair<T, U>
	 {
			  public T A { get; set; }
			  public U B { get; set; }
			  public Pair(T a, U b) { A = a; B = b; }
	 }

	 public class PairwiseCollection<T> : IEnumerable<Pair<T, T>>
	 {
			  class ListPairEnumerator<U> : IEnumerator<Pair<U, U>>
			  {
						 List<U> list;
						 /// <summary>
						 /// Both indices start at 0, so the first MoveNext lands on pair (0,1).
						 /// </summary>
						 int lastIndex = 0;
						 int index1 = 0;
						 int index2 = 0;
						 bool IsValid = false;
						 public ListPairEnumerator(List<U> list)
						 {
									if (list.Count < 2)
											  throw new ArgumentException("ListPairEnumerator constructor requires a list of at least length 2");
									this.list = list;
									lastIndex = list.Count - 1;
						 }
						 public Pair<U, U> Current
						 {
									get
									{
											 if (!IsValid)
											 {
														// Both indices are 0 only before the first MoveNext
														// or after Reset, because every move leaves index2
														// above index1.
														if (index1 == 0 && index2 == 0)
																   throw new InvalidOperationException("MoveNext must be called after instantiating Enumerator or calling Reset()");
														else
																   throw new InvalidOperationException("Current value is undefined if MoveNext() returned false;");
											 }
											 return new Pair<U, U>(list[index1], list[index2]);
									}
						 }

						 public void Dispose()
						 {
									list = null;
						 }

						 object IEnumerator.Current { get { return Current; } }


						 /// <summary>
						 /// Advances index2 and wraps to a new row starting at index1+1: with three
						 /// items it yields (0,1), (0,2) and (1,2), then index1 reaches lastIndex
						 /// and it returns false.
						 /// </summary>
						 public bool MoveNext()
						 {
									index2 += 1;
									if (index2 > lastIndex)
									{
											 index1 += 1;
											 index2 = index1 + 1;
									}
									IsValid = (index1 < lastIndex);
									return IsValid;
						 }


						 public void Reset()
						 {
									index1 = 0;
									index2 = 0;
									IsValid = false;
						 }
			  }

			  class DualListPairEnumerator<U> : IEnumerator<Pair<U, U>>
			  {
						 List<U> list1;
						 List<U> list2;
						 int lastIndex1;
						 int lastIndex2;
						 int index1 = 0;
						 /// <summary>
						 /// index2 starts at -1, so the first MoveNext moves to (0,0).
						 /// </summary>
						 int index2 = -1;
						 bool IsValid = false;
						 public DualListPairEnumerator(List<U> list1, List<U> list2)
						 {
									if (list1.Count == 0 || list2.Count == 0)
											  throw new ArgumentException("DualListPairEnumerator constructor requires two non-empty lists");
									this.list1 = list1;
									this.list2 = list2;
									lastIndex1 = list1.Count - 1;
									lastIndex2 = list2.Count - 1;
						 }
						 public Pair<U, U> Current
						 {
									get
									{
											 if (!IsValid)
											 {
														if (index1 == 0 && index2 == -1)
																   throw new InvalidOperationException("MoveNext must be called after instantiating Enumerator or calling Reset()");
														else
																   throw new InvalidOperationException("Current value is undefined if MoveNext() returned false;");
											 }
											 return new Pair<U, U>(list1[index1], list2[index2]);
									}
						 }

						 public void Dispose()
						 {
									list1 = null;
									list2 = null;
						 }

						 object IEnumerator.Current { get { return Current; } }


						 /// <summary>
						 /// Walks all of list2 for each element of list1: with two items in each
						 /// list it yields (0,0), (0,1), (1,0) and (1,1), then index1 passes
						 /// lastIndex1 and it returns false.
						 /// </summary>
						 public bool MoveNext()
						 {
									index2 += 1;
									if (index2 > lastIndex2)
									{
											 index1 += 1;
											 index2 = 0;
									}
									IsValid = (index1 <= lastIndex1);
									return (index1 <= lastIndex1);
						 }


						 public void Reset()
						 {
									index1 = 0;
									index2 = -1;
									IsValid = false;
						 }
			  }

			  /// <summary>
			  /// A null list2 selects single-list mode, and the two-list constructor never stores
			  /// null here.
			  /// </summary>
			  List<T> list;
			  List<T> list2;
			  public PairwiseCollection(List<T> list)
			  {
						 // The enumerator runs the same check, but checking here makes a short
						 // list fail at construction rather than when enumeration starts.
						 if (list.Count < 2)
									throw new ArgumentException("ListPairEnumerator constructor requires a list of at least length 2");
						 this.list = list;
						 this.list2 = null;
			  }
			  public PairwiseCollection(List<T> list1, List<T> list2)
			  {
						 if (list1.Count == 0 || list2.Count == 0)
									throw new ArgumentException("This constructor requires two lists of at least length 1");
						 this.list = list1;
						 this.list2 = list2;
			  }
			  public IEnumerator<Pair<T, T>> GetEnumerator()
			  {
						 if (this.list2 == null)
									return new ListPairEnumerator<T>(this.list);
						 else
									return new DualListPairEnumerator<T>(this.list, this.list2);
			  }

			  /// <summary>
			  /// Builds the same enumerators as the generic form, so both interfaces yield the same
			  /// sequence.
			  /// </summary>
			  IEnumerator IEnumerable.GetEnumerator()
			  {
						 if (this.list2 == null)
									return new ListPairEnumerator<T>(this.list);
						 else
									return new DualListPairEnumerator<T>(this.list, this.list2);
			  }


	 }
}
