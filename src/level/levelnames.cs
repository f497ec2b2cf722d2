/*
 * Holds string constants for four tutorial and four level names; being const, they are inlined
 * where used.
 */
using UnityEngine;

namespace level
{
	public struct LevelNames
	{
		public const string tut01 = "tut_01";
		public const string tut02 = "tut_02";
		public const string tut03 = "tut_03";
		public const string tut04 = "tut_04";
		public const string level_1 = "level_1";
		public const string level_2 = "level_2";
		public const string level_3 = "level_3";
		public const string level_4 = "level_4";
	}
}
