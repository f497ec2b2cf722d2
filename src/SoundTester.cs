/*
 * Clicking the object plays clipName: category BGM goes to BGM_Handling.setNewClip, any other
 * category to SoundContainer as a sound effect.
 */
using UnityEngine;

public class SoundTester : MonoBehaviour {

    public string clipCategory;
    public string clipName;

    private BGM_Handling bh;
    

    void OnMouseOver() {
        if (Input.GetMouseButtonDown(0)) {
            if (clipCategory == "BGM") {
                bh.setNewClip(clipName);
            }
            else {
                SoundContainer.playAudioClip(SOUND_TYPE.SFX, clipCategory, clipName);
            }
        }
    }
	
	// Use this for initialization
	void Start () {
        // Colours the object by position: at (2, 1) it gets red 0.5, green 0.25, blue 0.5.
        this.GetComponent<Renderer>().material.color = new Color(transform.position.x / 4f, transform.position.y / 4f, 0.5f);

        bh = GameObject.FindGameObjectWithTag("bgmer").GetComponent<BGM_Handling>();
	}
}
