/*
 * Event holding the sender and enemy type, with ENEMY_ATTACK recorded as its final type.
 */
using UnityEngine;
using enemy;

namespace syvefen
{
	public class ENEMY_ATTACK : ENEMY_Event 
	{
		public ENEMY_ATTACK (GameObject sender, EnemyType type) : base(sender)
		{
			this.type = type;;
			finalType = typeof(ENEMY_ATTACK);
		}
	}
}
