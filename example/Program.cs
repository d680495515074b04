/*
 * Prints every unique pair of three zone names, then copies part of a mixed-type object array into
 * a fresh double vector twice, showing the changed flag on each call.
 */
using System;
using System.Collections.Generic;
using Utils;

namespace Example
{
	class Program
	{
		static void Main(string[] args)
		{
			List<string> zones = new List<string> { "north", "south", "east" };
			foreach (Pair<string, string> pair in new PairwiseCollection<string>(zones))
				Console.WriteLine("pair: " + pair.A + " - " + pair.B);

			Utils.Utils utils = new Utils.Utils();
			object[] source = new object[] { 0, 12, 7L, 3.5f };
			double[] destination = utils.PrepareInitialValueVector(3);
			// Arguments are source start, destination start and length, so source slots 1, 2 and 3
			// (12, 7L, 3.5f) land in destination slots 0, 1 and 2.
			ArrayToArrayMap map = new ArrayToArrayMap(1, 0, 3);
			bool changed = utils.CopyArrayRange(source, destination, map);
			Console.WriteLine("copied: " + string.Join(", ", destination) + "; changed: " + changed);
			changed = utils.CopyArrayRange(source, destination, map);
			Console.WriteLine("copied again; changed: " + changed);
		}
	}
}
