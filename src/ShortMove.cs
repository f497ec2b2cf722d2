/*
 * Sets the GAntMove on this object to a base speed of 0.7.
 */
using UnityEngine;

public class ShortMove : MonoBehaviour {

		public void startMe(){
				GetComponent<GAntMove>().baseSpeed = 0.7f;
		}
}
