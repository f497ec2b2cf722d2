/*
 * Steps through a list of tutorial scene scripts. It subscribes to tutorial, weapon, menu and
 * enemy events on start and unsubscribes on destroy. On each TUT_NEXT_CASE it disables the
 * previous script and drops its subscriptions, then calls onEnableScript on the next one.
 */
using UnityEngine;
using System.Collections.Generic;
using syvefen;
using elsarex;

namespace tutorial{
	
	    public class TutorialSceneHandler1 : TutorialSceneHandler {

	    	public List<MonoBehaviour> scenes;
	    	private int currentScene;
	    	protected override void additionalOnStart(){
				eventDispatcher.getTUTORIAL_Dispatcher().subscribeAll(this);
				eventDispatcher.getWEAPON_Dispatcher().subscribeAll(this);
				eventDispatcher.getMENU_Dispatcher().subscribeAll(this);
				eventDispatcher.getENEMY_Dispatcher().subscribeAll(this);
			
			}
				
			protected override void additionalOnDestroy(){
				eventDispatcher.getTUTORIAL_Dispatcher().unsubscribeAll(this);
				eventDispatcher.getWEAPON_Dispatcher().unsubscribeAll(this);
				eventDispatcher.getMENU_Dispatcher().unsubscribeAll(this);
				eventDispatcher.getENEMY_Dispatcher().unsubscribeAll(this);
			}



			public void onEndCase(TUT_END_CASE gEvent){

			}

			public void onNextCase(TUT_NEXT_CASE gEvent){
				// For event scene n, scenes[n-1] is turned off and scenes[n] started; scene 2
				// stops element 1 and starts element 2. The list needs n+1 entries, and scenes[n]
				// must implement IMonoEnable or the cast gives null.
				scenes[gEvent.scene-1].enabled = false;
				currentScene = gEvent.scene;
				// Only the old script's tutorial and weapon subscriptions are dropped here.
				eventDispatcher.getTUTORIAL_Dispatcher().unsubscribeAll(scenes[gEvent.scene-1]);
				eventDispatcher.getWEAPON_Dispatcher().unsubscribeAll(scenes[gEvent.scene-1]);

				IMonoEnable monoEnables = scenes[gEvent.scene] as IMonoEnable;
				monoEnables.onEnableScript();

			}


		}
}
