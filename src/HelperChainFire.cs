/*
 * Its attack sends a COMBO_CHAIN event carrying this object and its position.
 */
using UnityEngine;
using syvefen;

public class HelperChainFire : HelperFire {

	protected override void attack(){
		
		eventDispatcher.sendEvent(new COMBO_CHAIN(gameObject, transform.position)); 
	}
}
