using UnityEngine;

namespace title{
	public class BriefingScore : MonoBehaviour {
		public Sprite[] states;
		public Sprite[] statesChallenge;
		// Use this for initialization
		void Start () {
	
		}
		public Sprite getStateSprite(int index){
			// A score of -1 uses the first sprite; other values must be valid indices.
			if (index == -1) {
				index = 0;			
			}
			return states [index];		
		}
		public Sprite getStateSpriteChallenge(int index){
			if (index == -1) {
				index = 0;			
			}
			return statesChallenge [index];
		}
		// Update is called once per frame
		void Update () {
	
		}
	}
}
