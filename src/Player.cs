/*
 * On each COMBO_FIRED event, toggles boop off and on, which restarts it even while it is already
 * showing.
 */
using UnityEngine;
using syvefen;

public class Player : MonoBehaviour{
	private EventDispatcher eventDistpatcher;
	public GameObject boop;
	// Use this for initialization
	void Start () {
		eventDistpatcher = Camera.main.GetComponent<EventDispatcher> ();
		eventDistpatcher.getWEAPON_Dispatcher ().subscribeComboFired (gameObject);	
	}
	
	public void onComboFired(COMBO_FIRED gEvent){
		boop.SetActive (false);
		boop.SetActive (true);
	}
}
