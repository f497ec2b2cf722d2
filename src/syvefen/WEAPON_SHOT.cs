/*
 * Event raised when a weapon shoots, carrying its type and finalType.
 */
using UnityEngine;
using weapons;

namespace syvefen {
	public class WEAPON_SHOT : WEAPON_Event {		
		public WEAPON_SHOT (GameObject sender, WeaponType type) : base(sender) {
			this.type = type;
			finalType = typeof(WEAPON_SHOT);
		}
	}
}
