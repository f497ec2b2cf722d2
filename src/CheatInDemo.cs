using UnityEngine;

/// <summary>
/// Gives the first level of the first area a score of 3 once sceneLoaded is called.
/// </summary>
public class CheatInDemo : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    
	}


    public void sceneLoaded()
    {
        Areas areas = GetComponent<Areas>();
        areas.areas[0].levels.levels[0].score = 3;
    }


	// Update is called once per frame
	void Update () {
	
	}
}
