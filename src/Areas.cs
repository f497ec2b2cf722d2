/*
 * Tracks area progress: currentPlayAble is the highest unlocked area index and currentSelect is
 * the selected area, with -1 meaning none. The level methods index areas by currentSelect, so an
 * area must be selected first; next() clears the selection and unlocks the following area.
 */
using UnityEngine;
using System;

public class Areas : MonoBehaviour {
	public string currentScene;
	public Area[] areas;
	public int currentPlayAble = 0;
	public int currentSelect = -1;
	[Serializable]public class Area{
		public int index;
		public Levels levels;
	}
	// Use this for initialization
	void Start () {
		
	}
	public void unlockAll(){
		foreach (Area area in areas) {
			area.levels.unlockAll ();		
		}
		// With an empty array this gives -1.
		currentPlayAble = areas.Length - 1;		
	}
	public Area getCurrentArea(){
		if (currentSelect != -1) {
			return areas [currentSelect];		
		}
		return null;
	}
	public void setCurrent(int current){
		currentSelect = current;
	}
	public void next(){
		currentSelect = -1; // demit es weiterhin geht.
		currentPlayAble++;
	}

	public void nextLvl(){
		// When levels.next() returns false, the selection is cleared and the next area unlocked.
		if(!areas[currentSelect].levels.next()){
			next();
		}
	}
	public int currentLvlIndex(){
		return areas [currentSelect].levels.playAble;	
	}
	public int getLVLPlayable(int area){
		return areas [area].levels.playAble;		
	}
	public void setCurrentLvl(int lvl){
		areas [currentSelect].levels.setCurrent(lvl);
	}
	
	/// <summary>
	/// Example: with five levels, current 2 and playAble 2 give true, while current 4 gives false.
	/// </summary>
	public bool willBeUnlockedLVL(){
		// if current a)or b)
		// a) current not last
		// b) playable = current		
		if(areas[currentSelect].levels.current < areas[currentSelect].levels.levels.Length-1){
			if(areas[currentSelect].levels.playAble == areas[currentSelect].levels.current){
				return true;		
			}		
		}
		return false;
	}
	public bool willBeUnlockedArea(){
		return false;
	}


	// Update is called once per frame
	void Update () {
		
	}
}
