/*
 * Moves an object around an ellipse in local space using a three-state machine. IDLE circles
 * slowly. HIT runs faster along the orbit until it crosses the horizontal axis on the left, then
 * snaps to a fixed point. EXPAND holds there for defaultTimeExpand seconds before returning to
 * IDLE. gotHit starts HIT, and begin is the angle that both orbits advance.
 */
using UnityEngine;

/*
 * 
 * Movement control
 * 
 * */

public class GrubMove : MonoBehaviour 
{
	#region enum
	public enum MoveState {IDLE, HIT, EXPAND};
	#endregion

	#region variables
	public MoveState state = MoveState.IDLE;
	private float begin;
	
	private float timeExpanded;
	public float defaultTimeExpand;

	public Sprite normal;
	public Sprite open;

	public float addSpeed;

	Animator animator;
	#endregion
	
	#region Runtime methods
	// Use this for initialization
	void Start () 
	{
		begin = Time.time;
		animator = GetComponentInChildren<Animator>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (state)
		{
		case MoveState.IDLE:
			idleUpdate();
			break;
		case MoveState.HIT:
			hitUpdate();
			break;
		case MoveState.EXPAND:
			expandUpdate();
			break;
		}
	}
	#endregion

	#region state methods
	void idleUpdate()
	{
		// The idle ellipse is 1.5 wide and 0.8 tall, centred 0.4 up, turning one radian per
		// second.
		float x = Mathf.Cos(begin) * 1.5f;
		float y = Mathf.Sin(begin) * 0.8f + 0.4f;
		
		Vector3 mod = new Vector3(x, y, 0);
		transform.localPosition = mod;
		
		begin += Time.deltaTime;
	}

	void hitUpdate()
	{
		float x = transform.localPosition.x;
		float y = transform.localPosition.y;

		if (addSpeed == 0)
		{
			if (y > 0)
			{
				// The speed is fixed once per hit from the angle to the left direction divided by
				// 30: a point straight above gives 90/30 = 3 radians per second. Below the axis
				// the sign flips, so the grub turns the other way.
				addSpeed = Vector2.Angle(new Vector2(-2, 0), new Vector2(x, y))/30;
			}
			else
			{
				addSpeed = Vector2.Angle(new Vector2(x, y), new Vector2(-2, 0))/-30;
			}
		}

		begin += addSpeed * Time.deltaTime;
		
		float curX = Mathf.Cos(begin) * 1.5f;
		float curY = Mathf.Sin(begin) * 1f;
		
		// A crossing means the old y and the new orbit y have opposite signs while x is negative.
		if (x < 0 && ((y < 0 && curY > 0) || (y > 0 && curY < 0)))
		{		
			transform.localPosition = new Vector3(-2, 0.2f, 0);
			
			timeExpanded = defaultTimeExpand;
			state = MoveState.EXPAND;
		
			// Clearing this makes the next hit recompute its speed.
			addSpeed = 0;
		}
		else
		{
			Vector3 mod = new Vector3(curX, curY, 0);
			transform.localPosition = mod;
		}

	}

	void expandUpdate()
	{
		if (timeExpanded > 0)
		{
			timeExpanded -= Time.deltaTime;
		}
		else
		{
			animator.SetTrigger("shieldOver");
			
			state = MoveState.IDLE;
		}
	}
	#endregion
	
	public void gotHit()
	{
		state = MoveState.HIT;
		
		animator.SetTrigger("gotHit");
	}

	public void setSprite(bool setToN)
	{
		if (setToN) //normal
		{
			GetComponentInChildren<SpriteRenderer>().sprite = normal;
		}
		else //open
		{
			GetComponentInChildren<SpriteRenderer>().sprite = open;
		}
	}
}
