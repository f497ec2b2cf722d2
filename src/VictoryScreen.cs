/*
 * Sets up the victory screen from the current area. It hides the next button for challenge levels
 * or the last level of an area, and picks the unlock sprites for the next-level and map indicators
 * from the area's unlock checks.
 */
using UnityEngine;

public class VictoryScreen : MonoBehaviour {

	public SpriteRenderer lvlName;
	public GameObject next;
	public SpriteRenderer unlockedNext;
	public SpriteRenderer unlockedMap;
	
	public Sprite[] unlockStates;

	private Areas area;
	public int life;
	
	public bool lastInArea;

	void Start() {
		area = Camera.main.GetComponent<Areas>();

		bool challengeSelected = area.getCurrentArea().levels.getCurrent().selected == Levels.Level.LEVEL_TYPE.SUB_LVL_1;
		
		bool lastInArea = area.getCurrentArea().levels.getLastIndex() == area.getCurrentArea().levels.current;

		//hide next button if no next lvl there
		if (challengeSelected || lastInArea) {
			next.SetActive(false);
		}
		
		//set unlock btn a
		if (area.willBeUnlockedLVL()) {
			unlockedNext.sprite = unlockStates[0];
		}
		
		//set unlock btn b
		if (area.willBeUnlockedArea()) {
			unlockedMap.sprite = unlockStates[2];
		} else
		if (nextChallenge()) {
			unlockedMap.sprite = unlockStates[1];
		}
	}

	private bool nextChallenge() {

		Levels lvl = area.getCurrentArea().levels;

		// This reads the public lastInArea field, not the local value computed in Start.
		if (lastInArea) {
			return lastInArea;
		}

		if (area.currentSelect >= area.currentPlayAble) {
			return false;
		}

		Levels.Level current = area.getCurrentArea().levels.getCurrent();
		// A challenge unlock is shown when a level whose stored score is not 3 is finished with
		// life 3 while currentSelect is below currentPlayAble.
		return current.score != 3 && life == 3;
	}

	public void setSprite(Sprite sprite) {
		lvlName.sprite = sprite;
	}
}
