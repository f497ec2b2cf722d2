/*
 * Swaps this object's sprite material for additiveblend when asked.
 */
using UnityEngine;

public class MaterialChanger : MonoBehaviour {
	
		public Material additiveblend;

		public void ChangeMaterial ()
		{
				GetComponent<SpriteRenderer> ().material = additiveblend;
		}



}
