/*
 * Lists DUCKSTATE values; INACTIVE is -1, the rest count from 0.
 */
using UnityEngine;

public enum DUCKSTATE
{
	INACTIVE = -1,
	GETS_DUCKED = 0,
	IS_DUCKED = 1,
	GETS_UNDUCKED = 2,
}
