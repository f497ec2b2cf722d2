using UnityEngine;

/// <summary>
/// Holds area and level numbers.
/// </summary>
public class GameLvL : MonoBehaviour {
	public enum Type{
		NORMAL,
		CHALLENGE,
		EXTRA
	}
	public int area;
	public int lvl;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
