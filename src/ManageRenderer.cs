/*
 * Turns on this object's Renderer, or turns off the first SpriteRenderer found on it or its
 * children.
 */
using UnityEngine;

public class ManageRenderer : MonoBehaviour {
	
	public void enableRenderer ()
	{
		GetComponent<Renderer>().enabled = true;
	}

		public void disableRenderer ()
		{
		SpriteRenderer sr = GetComponentInChildren<SpriteRenderer> ();
		if (sr) {
			sr.GetComponentInChildren<SpriteRenderer> ().enabled = false;
				}
		}
}
