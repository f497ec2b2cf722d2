/*
 * Base weapon event: tags the module as WEAPON_Event, while subclasses record their concrete
 * finalType.
 */
using UnityEngine;
using syvefen;
using weapons;
using System;

namespace syvefen {
	public class WEAPON_Event : EventBase {		
		public WeaponType type;
		public System.Type finalType;

		public WEAPON_Event (GameObject sender) : base(sender) {
			module = typeof(WEAPON_Event);
		}
	}
}
