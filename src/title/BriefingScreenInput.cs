/*
 * Routes touch and mouse input on the briefing screen. Buttons get the first chance; otherwise a
 * press picks the nearest level or add marker, and a press outside the briefing sprite cancels.
 * While the object is active, presses and releases are reported as handled, which keeps them from
 * receivers behind it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GPInterface;
using Utils;
using elsarex;
namespace title {
	public class BriefingScreenInput : MonoBehaviour, ITouchInput {
		
		public 	List < ITouchInput > briefingButtons;
		
		public GameObject engageButton;
		public GameObject cancelButton;
		public BriefingReferences br;
		public LVLPair[] levels;
		public LVLPair[] adds;
		
		// Use this for initialization
		void Awake () {
			
			briefingButtons = new List<ITouchInput>();
			briefingButtons.Add(engageButton.GetComponentInChildren<EngageButton>());
			
			// The object starts inactive, so Start and its receiver registration run only on first
			// activation.
			gameObject.SetActive(false);
		}
		void Start () {
			ComponentInstances.Instance.TitleInput.addTouchReceiver(this, 0.2f);
	
		}
		
		// Update is called once per frame
		void Update () {
		}
		public bool touchBegan (Vector3 touchPosition, int fingerID) {
			if(gameObject.activeSelf && enabled == true){ 
				foreach( ITouchInput go in  briefingButtons ) {
					if( go.touchBegan( touchPosition, -1 ) ){
						
						return true;
					}
				}
				// A press that no button takes is still reported as handled, even when it hits
				// nothing.
				handleTouchPosition(touchPosition);
				return true;
			}
			// When the object is active but the component is disabled, this returns true, so the
			// input is swallowed without acting on it.
			return gameObject.activeSelf;
		}
		public bool mouseDown (Vector3 touchPosition) {
			if(gameObject.activeSelf && enabled == true){ 
				foreach( ITouchInput go in  briefingButtons ) {
					if( go.mouseDown( touchPosition ) ){
						
						return true;
					}
				}
				handleTouchPosition(touchPosition);
				return true;
			}
			return gameObject.activeSelf;
		}
		public bool touchEnd (Vector3 touchPosition, int fingerID) {
			if(gameObject.activeSelf && enabled == true){ 
				foreach( ITouchInput go in  briefingButtons ) {
					if( go.touchEnd( touchPosition, -1 ) ){
						return true;
					}
				}
			}
			return gameObject.activeSelf;
		}
		public bool mouseUp (Vector3 touchPosition) {
			if(gameObject.activeSelf && enabled == true){ 
				foreach( ITouchInput go in  briefingButtons ) {
					if( go.mouseUp( touchPosition ) ){
						return true;
					}
				}
			}
			return gameObject.activeSelf;
		}
		public bool handleTouchPosition(Vector3 touchPosition){
			if(parseLVL(levels, touchPosition)){
				return true;
			}
			if(parseLVL(adds, touchPosition)){
				return true;
			}
			// Reached only when no level or add marker is near. A touch outside the briefing
			// sprite's bounds leaves through the cancel button.
			if (! BoundaryCheck.checkBoundary(br.briefing.GetComponent<SpriteRenderer>().bounds, touchPosition)){
				br.cancelButton.GetComponent<CancelButton>().left();
				return true;
			}
			
			return false;
		}
		/// <summary>
		/// Picks the nearest active, enabled ISelectTitle whose sprite centre lies within 1.5
		/// units. For example, distances of 1.2 and 0.8 pick the 0.8 one, and a single marker at
		/// 1.7 picks none. Equal distances keep the first marker found.
		/// </summary>
		bool parseLVL(LVLPair[] pairs, Vector3 touchPosition){
			float min = float.MaxValue;
			GameObject go = null;
			foreach(LVLPair lvlPair in pairs){
				GameObject temp = lvlPair.lvl;
				if(! temp.activeSelf){
					continue;
				}
				ISelectTitle selectible = temp.GetComponent<ISelectTitle>();
				
				if(selectible == null){
					continue;
				}
				if( ! selectible.enabledMono()){
					continue;
				}
				
				SpriteRenderer sRTemp = temp.GetComponent<SpriteRenderer>();
				float distance = Vector3.Distance(touchPosition, sRTemp.bounds.center);
				if(distance < min){
					if(distance < 1.5f){
						go = temp;
						min = distance;					
					}
				}
			}
			
			if(go == null){
				return false;
				
			}
			go.GetComponent<ISelectTitle>().onSceneTaped();	
			
			// Plays the touch sound only when a marker was tapped.
			SoundContainer.playAudioClip(SOUND_TYPE.SFX, "touch", "level");
			return true;
		}
		public void breakIt(){}
		public bool touchMove (Vector3 touchPosition, int fingerID) {
			return gameObject.activeSelf && enabled == true;
		}
		public bool mouseMove (Vector3 touchPosition) {
			return gameObject.activeSelf && enabled == true;
		}


	}


}
