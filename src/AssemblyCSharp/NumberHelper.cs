/*
 * Holds two private helpers that, when val1 lies on the wrong side of val2, return val2 moved
 * outward by minstep.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class NumberHelper
		{
				private static int correctBigger (int val1, int val2, int minstep)
				{
						if (val1 < val2)
								return val2 + minstep;

						return val1;
				}

				private static int correctSmaller (int val1, int val2, int minstep)
				{
						if (val1 > val2)
								return val2 - minstep;

						return val1;
				}

		}
}
