using UnityEngine;
using syvefen;
using weapons;

namespace syvefen
{
	/// <summary>
	/// Weapon Event
	/// The projectile has been destroyed
	/// </summary>
	public class PROJECTILE_DESTROYED : WEAPON_Event
	{
		/// <summary>
		/// The weapon type passed in is stored on the event so handlers can tell which weapon's
		/// projectile ended.
		/// </summary>
		public PROJECTILE_DESTROYED(GameObject sender, WeaponType type): base(sender)
		{
			this.type = type;
			finalType = typeof(PROJECTILE_DESTROYED);
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Projectile has hit some collider
	/// </summary>
	public class PROJECTILE_HIT: WEAPON_Event
	{

		public PROJECTILE_HIT(GameObject sender, WeaponType type): base(sender)
		{
			this.type = type;
			finalType = typeof(PROJECTILE_HIT);
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Projectile is detonated
	/// </summary>
	public class PROJECTILE_DETONATE: WEAPON_Event
	{
		public PROJECTILE_DETONATE(GameObject sender): base(sender)
		{
			finalType = typeof(PROJECTILE_DETONATE);
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Mortar is used
	/// </summary>
	public class COMBO_MORTAR: WEAPON_Event
	{
		public Vector3 pos;

		/// <summary>
		/// The weapon type is fixed to MULTI whatever the sender, and pos carries where the mortar
		/// lands.
		/// </summary>
		public COMBO_MORTAR(GameObject sender, Vector3 pos): base(sender)
		{
			type = WeaponType.MULTI;
			finalType = typeof(COMBO_MORTAR);
			this.pos = pos;
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Chain is used
	/// </summary>
	public class COMBO_CHAIN: WEAPON_Event
	{
		public Vector3 pos;

		/// <summary>
		/// The weapon type is fixed to DIV, and pos gives the position for the chain.
		/// </summary>
		public COMBO_CHAIN(GameObject sender, Vector3 pos): base(sender)
		{
			type = WeaponType.DIV;
			finalType = typeof(COMBO_CHAIN);
			this.pos = pos;
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Combo is used
	/// </summary>
	public class COMBO_FIRED: WEAPON_Event
	{
		/// <summary>
		/// Also fixed to DIV, like COMBO_CHAIN, with no position.
		/// </summary>
		public COMBO_FIRED(GameObject sender): base(sender)
		{
			type = WeaponType.DIV;
			finalType = typeof(COMBO_FIRED);
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Combo Helper is used
	/// </summary>
	public class COMBO_HELPER: WEAPON_Event
	{
		/// <summary>
		/// type is not set here, so it keeps the value WEAPON_Event gives it.
		/// </summary>
		public COMBO_HELPER(GameObject sender): base(sender)
		{
			finalType = typeof(COMBO_HELPER);
		}	
	}

	/// <summary>
	/// Weapon Event:
	/// Beam has stopped
	/// </summary>
	public class BEAM_STOP: WEAPON_Event
	{
		public Vector3 pos;
		
		/// <summary>
		/// pos is never set by this constructor and keeps its default of zero unless the sender
		/// assigns it.
		/// </summary>
		public BEAM_STOP(GameObject sender): base(sender)
		{
			type = WeaponType.MINUS;
			finalType = typeof(BEAM_STOP);
			
		}	
	}
	public class PROJECTILE_SHOT: WEAPON_Event
	{
		public PROJECTILE_SHOT(GameObject sender, WeaponType type): base(sender)
		{
			this.type = type;
			finalType = typeof(PROJECTILE_SHOT);
		}	
	}
	public class WEAPON_CD: WEAPON_Event
	{
		public WEAPON_CD(GameObject sender, WeaponType type): base(sender)
		{
			this.type = type;
			finalType = typeof(WEAPON_CD);
		}	
	}

}
