/*
 * Declares eight receiver interfaces for the syvefen events, one each for enemy, game state, menu,
 * player, timer, title, tutorial and weapon events. Every method takes one specific event type, so
 * an implementer reacts to each event through its own named callback. A class can implement
 * several receivers to listen to several areas at once.
 */
using UnityEngine;
using weapons;




namespace syvefen
{
	//ENEMY EVENTS
	public interface IEnemyReceiver
	{
		void onAttack(ENEMY_ATTACK gEvent);
		void onKilled(ENEMY_KILLED gEvent);
		void notifyHit(ENEMY_HIT gEvent);
		void notifyOverCharged(ENEMY_OVERCHARGED gEvent);
		void notifyUnderCharged(ENEMY_UNDERCHARGED gEvent);

	}
	//GAMESTATE
	public interface IGameStateReceiver
	{
		/// <summary>
		/// Nine callbacks, one per game state event type.
		/// </summary>
		void onExit(GAME_EXIT gEvent);
		void onLoaded(GAME_LOADED gEvent);
		void onLost(GAME_LOST gEvent);
		void onPaused(GAME_PAUSED gEvent);
		void onRunning(GAME_RUNNING gEvent);
		void onStop(GAME_STOP gEvent);
		void onTrans(GAME_TRANS gEvent);
		void onTuning(GAME_TUNING gEvent);
		void onWon(GAME_WON gEvent);

	}

	
	public interface IMenuReceiver
	{
		void notifyAbort(MENU_ABORT gEvent);
		/// <summary>
		/// ITitleReceiver also declares notifyQuit with a different event type, so a class
		/// implementing both gets two overloads.
		/// </summary>
		void notifyQuit(MENU_QUIT gEvent);
		void notifyResume (MENU_RESUME gEvent); 
	}
	
	//PLAYER EVENT
	public interface IPlayerReceiver
	{
		void notifyTurn (PLAYER_TURN gEvent);
		void notifyDestroyed(TRACK_DESTROYED gEvent);
		void notifyLaneDmg(TRACK_LANEDMG gEvent);
	}
	//TIMER
	
	public interface ITimeReceiver
	{
		void notifyCount (TIMER_COUNT gEvent); 
	}
	
	//TITLE
	public interface ITitleReceiver
	{
		void notifyBrief(TITLE_BRIEF gEvent);
		void notifyMute(TITLE_MUTE gEvent);
		void notifyQuit(TITLE_QUIT gEvent);
	}
	
	//TUTORIAL EVENTS
	public interface ITutorialReceiver
	{
		void notifyEnemyIn (TUT_ENEMY_IN gEvent);
		
		void notifyEnemyOut (TUT_ENEMY_OUT gEvent);
		
		void notifyEnemyZoomIn (TUT_ENEMY_ZOOM_IN gEvent);
		
		void notifyEnemyZoomOut (TUT_ENEMY_ZOOM_OUT gEvent);
		
		void notifyError (TUT_ERROR gEvent);
		
		void notifyRailIn (TUT_RAIL_IN gEvent);
		
		void notifyRailOut (TUT_RAIL_OUT gEvent);

	}

	
	//WEAPON EVENTS
	public interface IWeaponReceiver
	{
		void onProjectileDetonate( PROJECTILE_DETONATE gEvent );
		
		/// <summary>
		/// ChainHandler sends an event of this type, carrying its game object and weapon type, when
		/// its timer expires.
		/// </summary>
		void onProjectileDestroyed( PROJECTILE_DESTROYED gEvent );
		
		void onProjectileHit( PROJECTILE_HIT gEvent );
		
		void onProjectileShot( PROJECTILE_SHOT gEvent );
		
		void onCd(WEAPON_CD gEvent);
		
		void onIgnition(WEAPON_IGNITION gEvent);
		
		void onPickUp(WEAPON_PICKUP gEvent);
		
		void onReady(WEAPON_READY gEvent);
		
		void onScrambled(WEAPON_SCRAMBLED gEvent);
		
		void onShot(WEAPON_SHOT gEvent);
		
		void onStunned(WEAPON_STUNNED gEvent);
		
		void onSwitched(WEAPON_SWITCHED gEvent);

	}
}
