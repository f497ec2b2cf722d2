/*
 * Declares a per-update moving state hook and enemy types, INDETERMINATE at -1.
 */
using UnityEngine;


namespace enemy
{
	public interface IMovingState
	{
		void onUpdate();
	}


	
	public enum EnemyType
	{
		INDETERMINATE = -1,
		ANT = 0,
		ANTNEG = 1,
		BEETLE = 2,
		BEETLENEG = 3
		
	}
}
