/*
 * Four weapon types with explicit values zero to three; ChainHandler uses DIV.
 */
using UnityEngine;

namespace weapons
{
	public enum WeaponType
	{
		PLUS = 0,
		MINUS = 1,
		MULTI = 2,
		DIV = 3
	}
}
