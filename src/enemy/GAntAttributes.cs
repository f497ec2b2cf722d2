/*
 * Specialises ant attributes: Start binds the GAntMove mover before running the base setup.
 * aboutToDie spawns the death animation, sends ENEMY_KILLED, then calls handleDeath.
 */
using UnityEngine;
using syvefen;
using elsarex;

namespace enemy
{
	public class GAntAttributes : AntAttributes
	{
		// Use this for initialization
		void Start ()
		{
			bossMoveScript = GetComponentInChildren<GAntMove>();
			base.Start ();
		}

		public override void aboutToDie ()
		{
			MoveToSceneParent.moveToScene(Instantiate(deathAnimation, transform.position, transform.localRotation) as GameObject);
			
			eventDispatcher.sendEvent(new ENEMY_KILLED(gameObject, enemyType));
			handleDeath();
		}
		
		// Update is called once per frame
		void Update ()
		{
			base.Update();
		}
	}
}
