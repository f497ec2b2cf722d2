/*
 * Interrupt event; it sets no weapon type, so type keeps its default.
 */
using UnityEngine;

namespace syvefen {
	public class WEAPON_INTERRUPT : WEAPON_Event {		
		public WEAPON_INTERRUPT (GameObject sender) : base (sender) {
			finalType = typeof(WEAPON_INTERRUPT);
		}
	}
}
