/*
 * Four speaker states, implicitly numbered 0 to 3 in declared order.
 */
using UnityEngine;

namespace SerializableClasses{
	public enum SPEAKER_STATE
	{
		ready,
		fade_in,
		playing,
		fade_out
	}
}
