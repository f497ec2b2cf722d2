/*
 * Each placeTrans call toggles transitionPicture: PLACE shows it and switches to DELETE, and
 * DELETE hides it and switches back.
 */
using UnityEngine;

public class TransitionPlacer : MonoBehaviour {
		public enum Action
		{
				PLACE,
				DELETE
		}
		public GameObject transitionPicture;

		public Action action;
		
		public void placeTrans()
		{
				switch(action)
				{
				case Action.PLACE: 	transitionPicture.SetActive(true); action = Action.DELETE; break;
				case Action.DELETE: transitionPicture.SetActive(false); action =	Action.PLACE; break;
				}
		}
}
