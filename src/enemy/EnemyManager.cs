/*
 * Announces an enemy's lifecycle: on Start it takes the dispatcher from the main camera and sends
 * ENEMY_INCOMING, and on destruction it sends ENEMY_DESTROYED with the same type.
 */
using UnityEngine;
using syvefen;

namespace enemy
{
	public class EnemyManager : MonoBehaviour
	{
		public EnemyType enemyType = EnemyType.INDETERMINATE;
		private EventDispatcher eventDispatcher;

		// Use this for initialization
		void Start ()
		{
			eventDispatcher = Camera.main.GetComponent<EventDispatcher>();
			
			eventDispatcher.sendEvent(new ENEMY_INCOMING(gameObject, enemyType));
		}
		
		void OnDestroy ()
		{
			eventDispatcher.sendEvent(new ENEMY_DESTROYED(gameObject, enemyType));
		}
	}
}
