/*
 * Event holding the sender and enemy type, with ENEMY_DESTROYED recorded as its final type.
 */
using UnityEngine;
using enemy;

namespace syvefen
{
	public class ENEMY_DESTROYED : ENEMY_Event 
	{
		public ENEMY_DESTROYED (GameObject sender, EnemyType type) : base(sender)
		{
			this.type = type;
			finalType = typeof(ENEMY_DESTROYED);
		}
	}
}
