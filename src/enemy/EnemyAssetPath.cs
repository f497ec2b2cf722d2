/*
 * Maps known enemy asset paths to their EnemyType; any other path, including null, gives
 * INDETERMINATE.
 */
namespace enemy
{
	public class EnemyAssetPath
	{
		public static EnemyType getEnemyType (string assetPath)
		{
			switch (assetPath)
			{
			case ("MA_ENEMY/MA_ANT/ENEMY_ant"):
				return EnemyType.ANT;
			case ("MA_ENEMY/MA_ANT/ENEMY_negant"):
				return EnemyType.ANTNEG;
			case ("MA_ENEMY/MA_BEETLE/BEETLE_RED/ENEMY_beetle"):
				return EnemyType.BEETLE;
			case ("MA_ENEMY/MA_BEETLE/BEETLE_RED/ENEMY_negbeetle"):
				return EnemyType.BEETLENEG;
			// Matching is exact and case-sensitive.
			default:
				return EnemyType.INDETERMINATE;
			}
		}
	}
}
