/*
 * Declares an empty class in the enemy namespace with no members.
 */
using UnityEngine;

namespace enemy
{
public class EnemyFactory
	{

	}
}
