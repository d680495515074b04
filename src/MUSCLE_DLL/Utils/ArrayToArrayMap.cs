/*
 * Describes one contiguous run copied between arrays and maps a source position inside that run to
 * its matching destination position.
 */
namespace Utils
{
	public struct ArrayToArrayMap
	{
			public int SourceIndex;
			public int DestinationIndex;
			public int CopyCount;
			public ArrayToArrayMap(int[] values)
			{
				SourceIndex = values[0];
				DestinationIndex = values[1];
				CopyCount = values[2]; 
			}
			public ArrayToArrayMap(int sourceIndex, int destinationIndex, int copyCount)
			{
				SourceIndex = sourceIndex;
				DestinationIndex = destinationIndex;
				CopyCount = copyCount;
			}
			/// <summary>
			/// Returns -1 outside the run: with source 5, destination 10 and count 3, index 6 gives
			/// 11 and index 8 gives -1.
			/// </summary>
			public int GetDestinationIndexGivenSourceIndex(int index)
			{
				if (index < SourceIndex)
					return -1;
				if (index >= SourceIndex + CopyCount)
					return -1;
				return DestinationIndex + (index - SourceIndex);
			}
	}
}
