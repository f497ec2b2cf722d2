/*
 * Fades the main briefing sprite to a new image, and fades the score sprite to one chosen through
 * BriefingScore from the current level's score or challenge score; a score of -1 shows the same
 * sprite as 0. Both methods need an area selected in Areas, because getCurrentArea returns null
 * otherwise.
 */
using UnityEngine;

namespace title{
	public class Briefing : MonoBehaviour {
		public BriefingScore briefingScore;
		public BriefingSprite main;
		public BriefingSprite score;
		private Areas areas;

		// Use this for initialization
		void Start () {
			areas = Camera.main.GetComponent<Areas>();
		}
		public void updateBriefings(Sprite toSet){
			main.startFadeOut (toSet);
			Levels.Level lvl = areas.getCurrentArea().levels.getCurrent();
			Sprite nextSprite = briefingScore.getStateSprite(lvl.score);
			score.startFadeOut(nextSprite);
			
			
		}
	public void updateBriefingsChallenge(Sprite toSet){
			main.startFadeOut (toSet);
			Levels.Level lvl = areas.getCurrentArea().levels.getCurrent();
			Sprite nextSprite = briefingScore.getStateSpriteChallenge(lvl.challengeScore);
			score.startFadeOut(nextSprite);
			
			
		}
		// Update is called once per frame
		void Update () {
			
		}
	}
}
