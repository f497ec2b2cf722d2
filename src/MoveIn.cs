/*
 * Slides an object along one axis toward a target at speed units per unscaled second, so it keeps
 * moving while game time is paused. setDirection picks the target from inMove: finalPos when
 * coming in, posZero when going out. When the next step would reach or pass the target, the object
 * snaps there, stops with STAY and flips inMove so the next leg goes the other way.
 */
using UnityEngine;

public class MoveIn : MonoBehaviour {

	public float speed;
	public Vector3 finalPos;
	public Vector3 posZero;
	public Vector3 refPos;
	
	public Direction direction;
	public bool inMove = true;

	public enum Direction {
		STAY,
		UP,
		RIGHT,
		DOWN,
		LEFT
	}

	// Use this for initialization
	void Start () {
		refPos = finalPos;
	}

	/// <summary>
	/// The direction given must point toward the chosen target; otherwise the guard in the step
	/// method fails and the object does not move.
	/// </summary>
	public void setDirection(Direction direct) {
		direction = direct;

		if (inMove) {
				//come in
				refPos = finalPos;
		} else {
			//come out
			refPos = posZero;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		switch(direction) {
			case Direction.UP:
				up();
				break;
			case Direction.RIGHT:
				right();
				break;
			case Direction.DOWN:
				down();
				break;
			case Direction.LEFT:
				left();
				break;
		}
		
	}
	
	void up() {
		if (transform.position.y < refPos.y) {
			Vector3 pos = transform.position;
			
			Vector3 pStep = pos + Vector3.up * Time.unscaledDeltaTime * speed;
			
			// Example: y 0, target 1, speed 4 and unscaledDeltaTime 0.3 give a step to 1.2, so the
			// object snaps to 1 instead.
			if (pStep.y < refPos.y) {
				transform.Translate(Vector3.up * Time.unscaledDeltaTime * speed);
			} else {
				transform.position = refPos;

				direction = Direction.STAY;

				inMove = !inMove;
			}
		}
	}
	
	void right() {
		if (transform.position.x < refPos.x) {
			Vector3 pos = transform.position;
			
			Vector3 pStep = pos + Vector3.right * Time.unscaledDeltaTime * speed;
			
			if (pStep.x < refPos.x) {
				transform.Translate(Vector3.right * Time.unscaledDeltaTime * speed);
			} else {
				transform.position = refPos;

				direction = Direction.STAY;

				inMove = !inMove;
			}
		}
	}
	
	void down() {
		if (transform.position.y  > refPos.y) {
			Vector3 pos = transform.position;
			
			Vector3 pStep = pos + Vector3.down * Time.unscaledDeltaTime * speed;
			
			if (pStep.y > refPos.y) {
				transform.Translate(Vector3.down * Time.unscaledDeltaTime * speed);
			} else {
				transform.position = refPos;

				direction = Direction.STAY;

				inMove = !inMove;
			}
		}
	}
	
	void left() {
		if (transform.position.x > refPos.x) {
			Vector3 pos = transform.position;
			
			Vector3 pStep = pos + Vector3.left * Time.unscaledDeltaTime * speed;
			
			if (pStep.x > refPos.x) {
				transform.Translate(Vector3.left * Time.unscaledDeltaTime * speed);
			} else {
				transform.position = refPos;

				direction = Direction.STAY;

				inMove = !inMove;
			}
		}
	}
}
