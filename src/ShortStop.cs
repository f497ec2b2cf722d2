/*
 * Sets the GAntMove on this object to a base speed of zero.
 */
using UnityEngine;

public class ShortStop : MonoBehaviour {

		public void stopMe ()
		{
				GetComponent<GAntMove>().baseSpeed = 0f;
		}
}
