/*
 * Drives an enemy left through a swappable state object. It first advances at incomingSpeed until
 * it reaches a randomly chosen x, then waits waitingTime seconds. After that it attacks at
 * attackSpeed and sometimes shifts one lane. Update runs the current state only while moveForward
 * is set. receiveHit pauses movement for stunTime, while stopMoving(true) zeroes the timer, so
 * nothing here resumes it. Each state holds a back-reference and replaces iMovingState itself.
 */
using UnityEngine;
using System;

public class BeetleMove : MonoBehaviour 
{
	#region variables
	public float speed;
	private float startPos;
	public float stunTime = 0.2f;
	public float stunTimer = 0;
	public float waitingTime;
	public float incomingSpeed;
	public float attackSpeed;
	public float xWaitingPosMin;
	public float xWaitingPosMax;
	public float xWaitingPox;
	public bool moveForward = true;
	
	private enemy.IMovingState iMovingState;
	#endregion
	
	//Next part is Incoming Forward logic
	#region Incoming
	public class Incoming : enemy.IMovingState
	{
		public BeetleMove beetleMove;
		
		public Incoming (BeetleMove move)
		{
			beetleMove = move;
		}
		
		public void onUpdate ()
		{
			beetleMove.gameObject.transform.Translate(Vector3.left * Time.deltaTime * beetleMove.incomingSpeed);
			
			if (beetleMove.gameObject.transform.position.x <= beetleMove.xWaitingPox)
			{
				// Waiting's constructor schedules the later switch to Forward, so this assignment
				// starts that countdown.
				beetleMove.iMovingState = new Waiting(beetleMove);
			}
		}
	}
	#endregion
	
	#region Waiting
	public class Waiting : enemy.IMovingState
	{
		public BeetleMove beetleMove;
		
		public Waiting (BeetleMove move)
		{
			beetleMove = move;
			// Invoke finds startAttackMove by name, so renaming that method silently breaks the
			// handoff to Forward.
			beetleMove.Invoke("startAttackMove", beetleMove.waitingTime);
		}
		
		public void onUpdate ()
		{

		}
	}
	#endregion

	// Use this for initialization
	void Start () 
	{
		// This must be set before Incoming runs, because Incoming compares against it every frame.
		xWaitingPox = UnityEngine.Random.Range(xWaitingPosMin, xWaitingPosMax);
		iMovingState = new Incoming(this);
	}

	public void setStartPos ()
	{
		// The integer range excludes 3, so y is one of the whole lanes -2 to 2.
		int randPos = UnityEngine.Random.Range(-2, 3);
		
		startPos= randPos;
		Vector3 setTransform = transform.position;
		setTransform.y = startPos;
		transform.position = setTransform;
	}

	// Update is called once per frame
	void Update () 
	{
		if (moveForward)
		{
			iMovingState.onUpdate();
		}
		
		// Calc stun time
		if (stunTimer > 0)
		{
			stunTimer -= Time.deltaTime;
			// Stun ends only when the timer crosses zero here; a final stop leaves the timer at
			// zero, so this branch never re-enables movement.
			if(stunTimer <= 0)
			{
				stunTimer = 0;
				//move again
				moveForward = true;
			}
		}
	}
	
	public void startAttackMove()
	{
		iMovingState = new Forward(this);
	}
	
	public void stopMoving(bool final)
	{
		moveForward = false;
		
		if (final == true)
			stunTimer = 0;
	}

	public void receiveHit()
	{
		stunTimer = stunTime;
		
		stopMoving(false);
	}

	[System.Serializable]
	public class Forward : enemy.IMovingState
	{
		#region variables
		public BeetleMove beetleMove;

		public float eventTriggerTime = 2.0f;
		private float eventTriggerTimer;
		public float eventTime = .5f;
		private float eventTimer;

		public float procChance = .5f;

		private Vector3 laneChange = Vector3.zero;
		#endregion

		#region constructor
		public Forward (BeetleMove move)
		{
			beetleMove = move;
			// Because the timer starts full, the first lane-change roll comes eventTriggerTime (2
			// s) after attacking begins.
			eventTriggerTimer = eventTriggerTime;
		}
		#endregion

		#region Runtime methods
		public void onUpdate ()
		{
			// attack movement
			beetleMove.gameObject.transform.Translate(Vector3.left * Time.deltaTime * beetleMove.attackSpeed);

			// call triggers to check for traits activation
			eventTriggerTimer -= Time.deltaTime;
			if (eventTriggerTimer <= 0)
			{
				tryTraitEvent();
			}

			// execute activated traits
			if (eventTimer > 0)
			{
				eventTimer -= Time.deltaTime;
				// end changing lean
				if (eventTimer <= 0)
				{
					eventTimer = 0;

					// Rounding y to the nearest whole lane removes drift from uneven frame times.
					Vector3 roundVec = beetleMove.transform.localPosition;
					roundVec.y = Mathf.Round(roundVec.y);
					beetleMove.transform.localPosition = roundVec;
				}
				// do changing lane
				else
				{ 
					// Scaling by 1/eventTime makes the shift total about one unit, e.g. 2 units/s
					// over 0.5 s.
					beetleMove.transform.Translate(laneChange * Time.deltaTime * 1/eventTime);
				}
			}
		}
		#endregion

		// reset timer for eve trait
		private void resetEventTimer()
		{
			eventTriggerTimer = eventTriggerTime;
		}

		// for traits that use a random roll for execution
		private void tryTraitEvent()
		{
			// With procChance 0.5, about half of the rolls start a lane change, and the timer
			// restarts either way.
			if (procChance > UnityEngine.Random.Range(0f, 1f))
			{
				traitEvent();
			}

			resetEventTimer ();
		}

		// lean event
		private void traitEvent()
		{
			// At the top or bottom lane (0.1 tolerance) it moves inward; otherwise a coin flip
			// picks the direction.
			Vector3 pos = beetleMove.transform.localPosition;
			// if on the top, move down
			if (RangeHelper.onTop(pos, 0.1f))
			{
				laneChange = Vector3.down;
			}
			// if on the bottom, move up
			else if (RangeHelper.onBottom(pos, 0.1f))
			{
				laneChange = Vector3.up;
			}
			// else move either up or down
			else if (UnityEngine.Random.Range(0, 2) == 0)
			{
				laneChange = Vector3.up;
			}
			else
			{
				laneChange = Vector3.down;
			}

			eventTimer = eventTime;
		}
	}

	public class Attack : enemy.IMovingState
	{
		public BeetleMove beetleMove;
		
		public Attack (BeetleMove move)
		{
			beetleMove = move;
		}
		
		public void onUpdate ()
		{

		}
	}
}
