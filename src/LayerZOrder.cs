/*
 * Each frame sets the child sprite's sorting order from how far its y lies from 4.5.
 */
using UnityEngine;

public class LayerZOrder : MonoBehaviour {

		private SpriteRenderer spriteRenderer;
		int origSort;


		void Start ()
		{
				spriteRenderer = GetComponentInChildren<SpriteRenderer> ();
				origSort = spriteRenderer.sortingOrder;
		}

		void Update () {
		
				float yfloat = transform.position.y;
				yfloat -= 4.5f;
				yfloat *= 100;
				yfloat = Mathf.Abs (yfloat);
				// Example: y 3.2 gives |3.2 - 4.5| * 100 = 130, which is added to the original
				// order.
				int calculatedSortingOrder = Mathf.RoundToInt (yfloat);

				spriteRenderer.sortingOrder = calculatedSortingOrder + origSort;
		}
}
