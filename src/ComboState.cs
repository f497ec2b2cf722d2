/*
 * Defines four combo states with explicit values from zero to three.
 */
using UnityEngine;

public enum ComboState
{
	ZERO = 0,
	UP = 1,
	SPAWNING = 2,
	HINT = 3,
}
