using UnityEngine;

/// <summary>
/// Starts the ant in its sleeping animation.
/// </summary>
public class SleepingAnt : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		Animator animator = GetComponent<Animator> ();
		animator.SetTrigger (Animator.StringToHash ("sleepy"));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
