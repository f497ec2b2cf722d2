/*
 * Event raised on weapon ignition, carrying the weapon type and its finalType.
 */
using UnityEngine;
using weapons;

namespace syvefen {
	public class WEAPON_IGNITION : WEAPON_Event {		
		public WEAPON_IGNITION (GameObject sender, WeaponType type) : base(sender) {
			this.type = type;
			finalType = typeof(WEAPON_IGNITION);
		}
	}
}
