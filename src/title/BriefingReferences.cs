/*
 * Holds references for the briefing screen and fades the area scenes around a selection. select
 * fades out every unlocked scene except the chosen one, and deselect reactivates and fades in
 * every unlocked scene.
 */
using UnityEngine;
using title;

namespace title{
	public class BriefingReferences : MonoBehaviour {
		public GameObject briefing;
		public GameObject selectArea;
		public float buttonTimer;
		public FadeInUnScaled darkScreen;
		public GameObject engageButton;
		public GameObject cancelButton;
		
		public float buttonTime = 2.0f;
		public GameObject selector;		
		public Animator mapMove;
		public GameObject[] scenes;
		public BriefingScreenInput input;
		// Use this for initialization
		void Start () {
			
		}
		public void select( GameObject go){
			for (int i = 0; i < scenes.Length; i++) {
				if(scenes[i] != go){
					// A scene counts as unlocked when its array index is at most currentPlayAble,
					// so scenes must be ordered like the areas.
					if(i <= Camera.main.GetComponent<Areas>().currentPlayAble){
						scenes[i].GetComponent<SimpleFade>().startFadeOut();
					}
				}
			}
		}
		public void deselect(){
			for (int i = 0; i < scenes.Length; i++) {
				if(i <= Camera.main.GetComponent<Areas>().currentPlayAble){
					scenes[i].SetActive(true);
					scenes[i].GetComponent<SimpleFade>().startFadeIn(1.0f);
				}
			}
		}
		
		

		
		// Update is called once per frame
		void Update () {
			
		}
	}	
}
