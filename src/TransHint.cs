/*
 * Each time the object is enabled, shows one randomly chosen hint and hides the rest.
 */
using UnityEngine;

public class TransHint : MonoBehaviour {

    public bool incoming;

    public GameObject[] hints;
    // Use this for initialization
    void Start () {
	
	}
    void OnEnable()
    {
        // Integer Random.Range excludes its maximum, so the index is 0 to 4; with fewer than five
        // hints, some draws hide every hint.
        int rdmHint = Random.Range(0, 5);
        for(int i=0; i < hints.Length; i++)
        {
            if(i == rdmHint)
            {
                hints[i].SetActive(true);
            }
            else
            {
                hints[i].SetActive(false);
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
