using UnityEngine;

/// <summary>
/// Wipes every stored PlayerPrefs value as soon as this object starts.
/// </summary>
public class DeleteKeys : MonoBehaviour {

	// Use this for initialization
	void Start () {

        PlayerPrefs.DeleteAll();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
