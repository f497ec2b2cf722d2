/*
 * Event raised on a weapon switch, carrying the weapon type, its finalType and whether the switch
 * went to the next or previous weapon.
 */
using UnityEngine;
using weapons;

namespace syvefen {
	public class WEAPON_SWITCHED : WEAPON_Event {
		public enum Direction {NEXT, PREV};
		public Direction direction;
		public WEAPON_SWITCHED (GameObject sender, WeaponType type, Direction direction) : base(sender) {
			this.type = type;
			finalType = typeof(WEAPON_SWITCHED);
			this.direction = direction;
		}
	}
}
