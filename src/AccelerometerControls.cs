/*
 * Moves this object up and down from a tilt angle fed in by the device input component, and slides
 * it sideways so it stays on the straight line from top to bottom. Start registers with the input
 * component held by ComponentInstances, and OnDestroy deregisters it. Each receiveAcceloInput call
 * clamps and scales the angle. It then either snaps the object to an end and fires the "stop"
 * trigger, or moves it and passes the step to the render delegate chosen in Start.
 */
using UnityEngine;
using elsarex;

public class AccelerometerControls : MonoBehaviour {

	private delegate void ToRender(Vector2 delta);

	
	public Vector3 top = new Vector3(-6.5f, 3.5f, 0.0f);
	public Vector3 bottom = new Vector3(-6.5f, -0.5f, 0.0f);
	/// <summary>
	/// Copied into realSpeed in Start, which replaces any value set on realSpeed beforehand.
	/// </summary>
	private float speed = 10.0f;

	private float m,b;
	public bool render = true;
	public GameObject sparkle;
	public Vector2 lastDelta;
	ToRender torender;
	public Animator body;
	public float realSpeed = 1.0f;

	public bool realTrain = true;
	
	// Use this for initialization
	void Start () {
		ComponentInstances.Instance.MDeviceInput.addAccelerometerControls (this);

		calcXMapping();
		realSpeed = speed;
		if (realTrain) {		
			// The delegate is picked only once, here; later changes to realTrain still gate the
			// "stop" triggers but not this choice.
			torender = new ToRender (renderBall);
		} else {
			torender = new ToRender (renderNothing);
		}
	}
	void OnDestroy(){
		MobileDeviceInput mdi = ComponentInstances.Instance.MDeviceInput;
		if (mdi) {
						
			ComponentInstances.Instance.MDeviceInput.removeAccelerometerControls (this);		
		}
	}

	/// <summary>
	/// Fits x = m*y + b through top and bottom. With the defaults both x values are -6.5, so m = 0,
	/// b = -6.5 and x never changes. top.y and bottom.y must differ.
	/// </summary>
	void calcXMapping(){
		//y = m*x+b
		float x2 = bottom.y;
		float x1 = top.y;
		float y2;
		float y1 = top.x;
		y2 = bottom.x;
		
		float m = (y2 - y1) / (x2 - x1);
		float b = y1 - x1 * m;
		
		this.m = m;
		this.b = b;
	}
	float calcXShift(float x){
		return m * x + b;
	}

	public void receiveAcceloInput(float accelAngle){
		if (!enabled) {
			return;
		}
		
		accelAngle /= 30.0f; // accelAngle has maximum 30
		if(accelAngle > 0.5f){
			accelAngle = 0.5f;
		}
		if(accelAngle < -0.5f){
			accelAngle = -0.5f;
		}
		float oldY = transform.position.y;
		// Example: an angle of 45 becomes 1.5 and clamps to 0.5; at deltaTime 0.02 and realSpeed
		// 10 that gives a vertical step of 0.1 units.
		accelAngle *= (Time.deltaTime * realSpeed);
		
		Vector2 oldPos = new Vector2(transform.position.x, oldY);
		Vector2 newPos = oldPos;
		newPos += new Vector2(0.0f, accelAngle);
		//get wanted X posiion
		
		Vector2 goalPos1 = new Vector2(transform.position.x, 0.0f);
		// calc wanted x position
		
		Vector2 goalPos2 = new Vector2(calcXShift(newPos.y), 0.0f);
		
		
		
		// calc difference
		
		Vector2 difference = goalPos2 - goalPos1;
		
		// The x part is how far the object must shift to sit on the top-bottom line at its new
		// height.
		Vector2 delta = new Vector2 (difference.x, accelAngle);
		if(newPos.y > top.y){
			transform.position = top;
			if(realTrain){
				body.SetTrigger(Animator.StringToHash("stop"));
			}

		}
		else{
			if(newPos.y < bottom.y){
				transform.position = bottom;
				if(realTrain){
					body.SetTrigger(Animator.StringToHash("stop"));
				}

			}
			else{
				if(delta != Vector2.zero){
					transform.Translate (delta);	
					torender(delta);
				}
			}
		}
		// Assigned after torender runs, so renderBall compares against the previous call's step;
		// it is stored even when the move was replaced by a snap to an end.
		lastDelta = delta;
	}
	void renderBall(Vector2 delta){
		body.SetTrigger(Animator.StringToHash("move"));


		// Restarts the sparkle by toggling it off and on when the step differs from the last one
		// by more than 0.025.
		if(Vector2.Distance(delta, lastDelta) > 0.025f){
			sparkle.SetActive(false);
			sparkle.SetActive(true);
		}		
	}
	void renderNothing(Vector2 delta){
	}
	public void calcSpeed(){
		if (!realTrain) {
			return;
		}
		int myPos = Mathf.RoundToInt(transform.position.y);
		if(myPos > 2){
			myPos = 2;			
		}
		if(myPos < -2){
			myPos = -2;
		}
		myPos *= -1;
		myPos += 2;
	}
}
