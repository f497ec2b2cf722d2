/*
 * Moves a helper in two phases held as an IMovingState: first a straight run towards turnLeft,
 * then a cosine wave that sweeps between turnLeft.x and turnRight.x and back. Each state replaces
 * helperMove.iMovingState itself, and Update just forwards to the current state.
 */
using UnityEngine;
using enemy;

public class HelperMove : MonoBehaviour {


	public float startPi;
	public float addStartSpeed;
	IMovingState iMovingState;
	float speed = 1.0f;
	public float baseSpeed = 1.0f;
	public float upperRange = 0.3f;
	public float lowerRange = -0.3f;
	Vector3 direction = Vector3.right;
	public Vector3 turnRight = new Vector3(7.0f, 0.0f,0.0f);
	public Vector3 turnLeft = new Vector3(-5.0f,2.0f,0.0f);
	
	class StraightMove : IMovingState{
		HelperMove helperMove;
		Vector3 movingDirection;
		public StraightMove(HelperMove helperMove){
			this.helperMove = helperMove;
			setMovingDirection ();
		}
		public void setMovingDirection(){
			// Computed only once and not normalized, so a start farther from turnLeft moves
			// faster.
			Vector3 direction = helperMove.turnLeft - helperMove.transform.position;
			movingDirection = direction;
		}
		
		public void onUpdate(){
			helperMove.transform.Translate ((helperMove.speed + helperMove.addStartSpeed) * movingDirection * Time.deltaTime*1.5f);
			// Once x passes turnLeft.x, the wave takes over from the next frame.
			if (helperMove.transform.position.x > helperMove.turnLeft.x) {
				helperMove.iMovingState = new WaveMove(helperMove);
			}
		}
		
	}
	class WaveMove : IMovingState{
		HelperMove helperMove;
		float dx ;
		public WaveMove(HelperMove helperMove){
			this.helperMove = helperMove;
			// With the defaults dx is 7 - -5 = 12.
			dx = helperMove.turnRight.x - helperMove.turnLeft.x;
		}
		public void onUpdate(){

			float movementX = moveX ();
			float movementY = functionPosXtoPosY (helperMove.transform.position.x + movementX);
			// Y is moved by the gap to the curve, so the object lands exactly on the curve instead
			// of drifting away from it.
			helperMove.transform.Translate (movementX, movementY - helperMove.transform.position.y, 0.0f);
			if (helperMove.direction == Vector3.right) {
				if(helperMove.transform.position.x > helperMove.turnRight.x){
					helperMove.direction = Vector3.left;
				}	
			}
			if (helperMove.direction == Vector3.left) {
				if(helperMove.transform.position.x < helperMove.turnLeft.x){
					helperMove.direction = Vector3.right;
				}	
			}
			
		}
		virtual protected float moveX(){
			return helperMove.direction.x * Time.deltaTime * helperMove.speed; 		
		}
		float functionPosXtoPosY(float posXTotal){
			// With the defaults y = 2·cos(phase), which gives 2 at x = -5 and -2 at x = 7.
			return helperMove.turnLeft.y * Mathf.Cos(functionPosXToPi(posXTotal));
			
		}
		float functionPosXToPi(float posX){
			// Phase is (x - turnLeft.x) / dx × π; with the defaults x = -5 gives 0 and x = 7 gives
			// (7 + 5) / 12 × π = π.
			return  ( (posX - helperMove.turnLeft.x) / dx ) * Mathf.PI;
			
		}
		
		protected void startPiofYX(){
			helperMove.startPi = 2.0f*functionPosXToPi (helperMove.transform.position.x) - Mathf.Asin (helperMove.transform.position.y / 2.0f);
		}
		
	}
	// Use this for initialization
	void Start () {
		iMovingState = new StraightMove (this);
		// The defaults give a speed between 0.7 and 1.3.
		speed = baseSpeed + Random.Range (lowerRange, upperRange);
	}
	
	// Update is called once per frame
	void Update () {
		iMovingState.onUpdate ();
	}
}
