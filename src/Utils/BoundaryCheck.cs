/*
 * Tests whether a position lies inside bounds on x and y only, ignoring z. Points exactly on an
 * edge count as inside.
 */
using UnityEngine;

namespace Utils
{
	public class BoundaryCheck
	{
		public static bool checkBoundary (Bounds bounds, Vector3 position)
		{
						if (!smallerMax (position, bounds.max))
								return false;
		
						if (!biggerMin (position, bounds.min))
								return false;
		
						return true;

		}

		public static bool smallerMax (Vector3 check, Vector3 max)
		{
					// Example: max (2,3) with check (2,3.1) passes on x but fails on y.
					if (max.x < check.x) 
								return false;

					if (max.y < check.y) 
								return false;

					return true;
		}

		public static bool biggerMin (Vector3 check, Vector3 min)
		{
			  	if (min.x > check.x) 
						return false;

		    	if (min.y > check.y) 
						return false;

				return true;
		}
		
		
	}
}
