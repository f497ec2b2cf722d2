/*
 * Moves this object up and down a slanted track by tilting the device. Start fits a straight line
 * from the top to the bottom tagged anchor. Update waits out a settling delay and then stores the
 * gyro attitude as the reference. After that, tilt beyond a dead zone becomes a fixed step, x is
 * recomputed from the line, and the end anchors clamp the position.
 */
using UnityEngine;

public class GyroBehaviour : MonoBehaviour 
{
	public float hysteresis;
	public float acceleration;

	Vector3[] positions;

	float m;
	float b;

	void calcXMapping()
	{
		//y = m*x+b 
		float x = positions[0].y;
		float y = positions[2].y;
		float f_x = positions[0].x;
		float f_y = positions[2].x;

		// Slope of x against y. For example, top (1, 3) and bottom (3, -3) give M = 2 / -6 = -1/3
		// and B = 1 - 3 * (-1/3) = 2.
		float M = (f_y - f_x ) / ( y - x );
		float B = f_x - x * M;

		m = M;
		b = B;
	}

	float calcXShift( float x )
	{
		return m*x+b;
	}

	// Use this for initialization
	void Start () 
	{
		// Start runs before the first Update, so this replaces the 0.05 field default and the
		// reference attitude is taken about one second in.
		timeTo = 1;

		Input.gyro.enabled = false;
		Input.gyro.enabled = true; 
		Input.gyro.updateInterval = 1;

		positions = new Vector3[3];

		GameObject t = GameObject.FindGameObjectWithTag ("pos_top");
		positions [0] = t.transform.position;
		t = GameObject.FindGameObjectWithTag ("pos_center");
		positions [1] = t.transform.position;
		t = GameObject.FindGameObjectWithTag ("pos_bottom");
		positions [2] = t.transform.position;


		calcXMapping ();

	}
	// Update is called once per frame
	
	float timeTo = 0.05f;
	Quaternion groundZero;
	void Update () 
	{
		if(timeTo > 0 )
		{
			timeTo -= Time.deltaTime;
			if( timeTo <= 0 )
			{
				groundZero = Input.gyro.attitude;
			}
			return;
		}
		Quaternion attitude = Input.gyro.attitude;
		
		float y = attitude.x - groundZero.x;
		// Tilt under 0.05 on either side is ignored, and anything beyond becomes a fixed step of
		// 0.075, so speed does not grow with tilt.
		if( y >= 0.05f ) y = 0.075f;
		else if( y <= -0.05f ) y = -0.075f;
		else if ( Mathf.Abs( y ) < 0.05f ) return;

		Vector2 position = new Vector2( transform.position.x, transform.position.y);
		position = position + new Vector2(0,y);
		Vector2 ground = new Vector2( transform.position.x, 0 );
		Vector2 t = new Vector2( calcXShift(
			position.y), 0);
		Vector2 middleDiff = t - ground;
		Vector2 warp = new Vector2( middleDiff.x, y ); 

		if( position.y > positions[0].y )
		{
			transform.position = positions[0];
		}
		else if( position.y < positions[2].y )
		{
			transform.position = positions[2];
		}
		else
		{
			transform.Translate( warp );
		}
	}
}
