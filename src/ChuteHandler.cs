/*
 * Opens the chute animation on each combo-helper event and closes it openTime seconds later. A
 * repeated event stops the pending close coroutine and starts a new one, so the chute stays open
 * until openTime after the last event.
 */
using UnityEngine;
using System.Collections;
using syvefen;

public class ChuteHandler : MonoBehaviour {
	private EventDispatcher eventDispatcher;
	private Animator animator;
	public float openTime;
	private IEnumerator closeIE;
	// Use this for initialization
	void Start () {
		eventDispatcher = Camera.main.GetComponent<EventDispatcher> ();
		eventDispatcher.getWEAPON_Dispatcher ().subscribeComboHelper (gameObject);
		animator = GetComponent<Animator> ();
	}
	public void onComboHelper(COMBO_HELPER gEvent){
		animator.SetTrigger (Animator.StringToHash ("open"));
		if(closeIE != null){
			StopCoroutine(closeIE);
		}
		closeIE = closed ();
		StartCoroutine (closeIE);
	}
	public IEnumerator closed(){
		yield return new WaitForSeconds(openTime);
		animator.SetTrigger (Animator.StringToHash ("close"));
	}
	// Update is called once per frame
	void Update () {
	
	}
}
