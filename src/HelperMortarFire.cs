/*
 * Its attack sends a COMBO_MORTAR event carrying this object and its position.
 */
using UnityEngine;
using syvefen;

public class HelperMortarFire : HelperFire {

	protected override void attack(){

		eventDispatcher.sendEvent(new COMBO_MORTAR(gameObject, transform.position)); 
	}
}
