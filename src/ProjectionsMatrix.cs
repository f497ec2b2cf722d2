using UnityEngine;

/// <summary>
/// projection matrix to correct mobile device's aspect ratio based on 9:16 resolution
/// base project should be 16:9 
/// </summary>
class ProjectionsMatrix : MonoBehaviour
{	
	public float orthographicSize = 4.5f; 

	void Start()
	{
		// Keeps a fixed 9:16 width to height ratio; the viewport is shortened in height and
		// centred, leaving equal bars above and below.
		float targetaspect = 9.0f/16.0f;
		
		// For example, 1080x2400 gives a height share of 0.253 with a border of 0.37 on each side.
		float scaleheight = ((float)Screen.width * targetaspect) / (float)Screen.height;
		float border = (1.0f - scaleheight) / 2.0f;
		
		GetComponent<Camera>().rect = new Rect (0, border, 1, scaleheight);
	}
}
