using UnityEngine;

/// <summary>
/// ADSR Enums for sound modulation
/// </summary>
public enum PLAYSTATE
{
	/// <summary>
	/// IDLE and INACTIVE lie outside the ADSR phases, which run from 0 to 3.
	/// </summary>
	IDLE = -2,
	INACTIVE = -1,
	ATTACK = 0,
	DECAY = 1,
	SUSTAIN = 2,
	RELEASE = 3
}

/// <summary>
/// Divides sounds into effects and background music.
/// </summary>
public enum SOUND_TYPE
{
	SFX = 0,
	BGM = 1,
	INVALID = -1

}
