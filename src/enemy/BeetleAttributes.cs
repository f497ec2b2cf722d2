/*
 * 
 * Control for enemies of the beetle type
 * 
 * */
using UnityEngine;
using syvefen;
using elsarex;

namespace enemy
{
	public class BeetleAttributes : HitReceiver
	{
		#region variables
		public EnemyType enemyType;

		public GameObject beetleHead; //object for the killing head
		public Transform headTransform; // head transform
		public GameObject attackAnimation; // animation for the head
		
		protected EventDispatcher eventDispatcher; 

		
		private int maxCharges = 1;
		private int path = 0;
		
		// beetle death shard
		public GameObject beetle_death; 
		
		public GameObject plusone; // "plus one" asset
		private GameObject plusoneclone; // fresh instance of the "plus one" asset
		
		public GameObject minusone; // "minus one" asset
		private GameObject minusoneclone; // fresh instance of the "minus" asset
		
		public GameObject multitwo; // "multi two" asset
		private GameObject multitwoclone; // fresh instance of the "multi two" asset
		
		public GameObject divtwo; // "div two" asset
		private GameObject divtwoclone; // fresh instance of the "div two" asset
		
		public GameObject chargeBall; // charge display asset
		public GameObject chargeCurrent; // current charge display asset
		private GameObject cloneCurrent;
		
		public GameObject overcharge; // overcharge asset
		public GameObject undercharge; // undercharge asset
		
		private GameObject overclone; // fresh instance of the "overcharge" asset
		private GameObject underclone; // fresh instance of the "undercharge" asset
		
		private GameObject[] clone = new GameObject[6]; // array of "charge ball" assets
		private Vector2[] charpos = { new Vector2(1.15f, 0.65f) }; // how the charge balls should be displayed
		
		private int counter = 0; // counter for the "charge balls"
		private int overcounter = 1; // counter for the "overcharge" asset
		private int undercounter = 1; // counter for the "undercharge" asset
		
		public GameObject overchargeRing; // "overcharge" asset when the enemy is too overcharged
		
		public int charge = 0; // enemy's charge
		public int divZero = 0; // the death charge
		private int startCharge; // enemy's starting charge
		
		private float flickerTimer = 0.08f; // multiple usability "flicker" timer, used for the "undercharge" and "overcharge" assets
		
		public float beamedTresholdTime; // charge subtraction interval
		public float beamedTimer; // current charge subtraction timer
		private float oldChecked; // the last time the beam timer was updated
		
		public bool isNegBeetle; // flags if the enemy is the "beetle negative" or "beetle"

		private BeetleMove beetleMove;
		#endregion
		
		#region Runtime methods
		// Use this for initialization
		private void Start ()
		{
			// Remember the spawn charge so checkLife can tell when the enemy is back where it
			// started and should stop charging.
			startCharge = charge;
			
			spriteRender = GetComponentInChildren<SpriteRenderer>();
			beetleMove = GetComponentInChildren<BeetleMove>();
			
			eventDispatcher = Camera.main.GetComponentInChildren<EventDispatcher>();
			
			// The current-charge display is parented under the beetle, so it moves with it and is
			// destroyed along with it.
			cloneCurrent = Instantiate(chargeCurrent, transform.position, transform.localRotation) as GameObject;
			cloneCurrent.transform.parent = transform;
			cloneCurrent.transform.localPosition = new Vector2(0, 0.8f);
			cloneCurrent.GetComponent<Renderer>().sortingLayerName = "Enemy";
			cloneCurrent.GetComponent<Renderer>().sortingOrder = 150;
		}
		
		// Update is called once per frame
		private void Update ()
		{
			verifyRendering();
			setCharge(charge);
			
			// The animator reaching "Base.delete" is the overcharged end: it leaves a death shard
			// plus the overcharge ring and then removes the beetle.
			if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).fullPathHash == Animator.StringToHash("Base.delete")) {
				MoveToSceneParent.moveToScene(Instantiate(beetle_death, transform.position, transform.localRotation) as GameObject);
				MoveToSceneParent.moveToScene(Instantiate(overchargeRing, transform.position, transform.localRotation) as GameObject);
				Destroy(gameObject);
			}
			
			// The animator reaching "Base.death" is the zero-charge end: it leaves only the death
			// shard.
			if (GetComponent<Animator> ().GetCurrentAnimatorStateInfo (0).fullPathHash == Animator.StringToHash("Base.death")) {
				MoveToSceneParent.moveToScene(Instantiate(beetle_death, transform.position, transform.localRotation) as GameObject);
				Destroy(gameObject);
			}
		}
		#endregion
		
		#region HitReceiver implementation
		// what happens when this enemy is collided by another game object
		private void OnTriggerEnter2D (Collider2D col)
		{
			switch(col.gameObject.tag) {
			case "plusIon":
				addLife();
				
				col.gameObject.GetComponentInChildren<weapons.Projectile>().hitSucceeded();
				
				GetComponent<Animator>().SetTrigger("gotHit");
				break;
			case "minusIon":			
				// Start the beam clock when the beam enters, so the first OnTriggerStay2D measures
				// time from contact and not from an earlier beam.
				oldChecked = Time.time;
				beamedTimer = 0;
				Vector3 sendVec = transform.position;
				sendVec.x = GetComponent<Collider2D>().bounds.min.x;
				col.SendMessage("onEnter", new BeamHandler.HitSender(gameObject, sendVec));
				
				break;
			case "multiIon":
				multiLife(2);
				
				GetComponent<Animator>().SetTrigger("gotHit");
				break;
			// Reaching the track ends the beetle with an attack animation and no charge change.
			case "track":
				MoveToSceneParent.moveToScene(Instantiate(attackAnimation, transform.position, new Quaternion()) as GameObject);
				Destroy(gameObject);
				break;
			}
		}
		
		// what happens when this enemy remains collided by another game object
		private void OnTriggerStay2D (Collider2D col)
		{
			switch(col.gameObject.tag) {	
			case "minusIon":
				
				// Time is accumulated from Time.time because trigger-stay calls are not spaced
				// evenly.
				float deltaTime = Time.time - oldChecked;
				beamedTimer += deltaTime;

				// One charge is drained per beamedTresholdTime of contact. For example, with a
				// threshold of 0.5 and 1.2 s of contact, two charges are drained.
				if (beamedTimer >= beamedTresholdTime)
				{
					GetComponent<Animator>().SetTrigger("gotHit");
					subLife();
					beamedTimer = 0;
					Vector3 sendVec = transform.position;
					sendVec.x = GetComponent<Collider2D>().bounds.min.x;
					col.SendMessage("onStay", new BeamHandler.HitSender(gameObject, sendVec));
				}
				
				// Always reset the reference time, even on frames with no drain, so that no span
				// of time is counted twice.
				oldChecked = Time.time;
				
				break;
			}
		}
		
		// what happens when this enemy stops being collided by another game object
		private void OnTriggerExit2D (Collider2D col)
		{
			switch(col.gameObject.tag) {
			case "minusIon":
				Vector3 sendVec = transform.position;
				sendVec.x = GetComponent<Collider2D>().bounds.min.x;
				col.SendMessage("onExit", new BeamHandler.HitSender(gameObject, sendVec), SendMessageOptions.DontRequireReceiver);
				break;
			}
		}
		
		// adds one to the enemies charge
		public override void addLife ()
		{
			strikedRendering();
			
			charge++;
			
			// The "+1" popup only appears while the charge is at most maxCharges + 1, which is 2
			// with the default value.
			if (charge <= maxCharges + 1)
			{
				plusoneclone = Instantiate(plusone, transform.position, transform.localRotation) as GameObject;
				MoveToSceneParent.moveToScene(plusoneclone);
			}
			
			beetleMove.receiveHit();
			checkLife();
		}
		
		// subtracts one from the enemies charge
		public override void subLife ()
		{
			strikedRendering();
			
			charge--;
			
			// The "-1" popup only appears while the charge is at or above -1.
			if (charge >= -1)
			{
				minusoneclone = Instantiate(minusone, transform.position, transform.localRotation) as GameObject;
				MoveToSceneParent.moveToScene(minusoneclone);
			}
			
			beetleMove.receiveHit();
			checkLife();
		}
		
		// multiplies the enemies charge 
		public override void multiLife (int factor)
		{
			strikedRendering();
			
			// An integer multiply. A charge of 0 stays 0, and a negative charge moves further from
			// zero.
			charge *= factor;
			
			multitwoclone = Instantiate(multitwo, transform.position, transform.localRotation) as GameObject;
			MoveToSceneParent.moveToScene(multitwoclone);
			
			beetleMove.receiveHit();
			checkLife();
		}
		
		// divides the enemies charge
		public override void divLife (int factor)
		{
			GetComponent<Animator>().SetTrigger("gotHit");
			
			strikedRendering();
			
			// Integer division truncates toward zero, so 3 / 2 gives 1 and -3 / 2 gives -1. A
			// factor of 0 throws.
			charge /= factor;
			
			divtwoclone = Instantiate(divtwo, transform.position, transform.localRotation) as GameObject;
			MoveToSceneParent.moveToScene(divtwoclone);
			
			beetleMove.receiveHit();
			checkLife();
		}
		#endregion
		
		public void checkLife() // checks if the enemy should start charging, or if it should die (with or without collecting the ion)
		{
			// Returning to the start charge cancels charging and skips the death and charging
			// checks.
			if(charge == startCharge)
			{			
				GetComponent<Animator> ().SetTrigger (Animator.StringToHash ("nocharging"));
				return;
			}
						
			if(charge == divZero)
			{
				// path makes the end state one-shot: the collider is disabled and ENEMY_WILLDIE is
				// sent only once.
				if(path == 0)
				{
					GetComponent<Collider2D>().enabled = false;
					path = 1;
					
					beetleMove.stopMoving(true);
					GetComponent<Animator>().SetTrigger(Animator.StringToHash("death"));
					GetComponent<Animator>().ResetTrigger(Animator.StringToHash("nocharging"));
					
					eventDispatcher.sendEvent(new ENEMY_WILLDIE(gameObject, enemyType));
				}
			}
			else if(path == 0)
			{
				GetComponent<Collider2D>().enabled = false;
				path = 1;
				
				beetleMove.stopMoving(true);
				GetComponent<Animator>().SetTrigger(Animator.StringToHash("charging"));
				GetComponent<Animator>().ResetTrigger(Animator.StringToHash("nocharging"));
				
				eventDispatcher.sendEvent(new ENEMY_WILLDIE(gameObject, enemyType));
			}
		}
		
		/// <summary>
		/// counter moves at most one step toward currentCharge per call, so the display catches up
		/// over several frames.
		/// </summary>
		public void setCharge(int currentCharge) // display the "charge balls" properly
		{
			if (counter != currentCharge)
			{
				cloneCurrent.GetComponent<Animator>().SetInteger(Animator.StringToHash("charges"), currentCharge);
				
				if (counter < currentCharge)
				{
					// Balls are only created for indices below maxCharges. charpos and clone must
					// have at least maxCharges entries.
					if (currentCharge > 0 && counter < maxCharges)
					{
						clone[counter] = Instantiate(chargeBall, transform.position, transform.localRotation) as GameObject;
						clone[counter].transform.parent = transform;
						clone[counter].transform.localPosition = charpos[counter];
						clone[counter].GetComponent<Renderer>().sortingLayerName = "hud";
					}
					counter++;
				}
				else if (counter > currentCharge)
				{
					counter--;
					// Ball indices at or above maxCharges were never created, so deleting one
					// there would hit a null entry.
					if (counter >= 0 && counter < maxCharges)
					{
						clone[counter].GetComponent<Animator>().SetTrigger(Animator.StringToHash("gotDeleted"));
					}
				}
			}
			// A negative counter shows the undercharge marker once, then flickers with a 0.08 s
			// cycle of 0.04 s per colour.
			if (counter < 0)
			{
				if (undercounter == 1)
				{
					underclone = Instantiate(undercharge, transform.position, transform.localRotation) as GameObject;
					underclone.transform.parent = transform;
					underclone.GetComponent<Renderer>().sortingLayerName = "hud";
					undercounter = 0;
				}
				if(flickerTimer > 0)
				{
					flickerTimer -= Time.deltaTime;
					if(flickerTimer < 0.08f)
						GetComponent<SpriteRenderer>().color = new Color(1, 0, 0, 0);
					if(flickerTimer < 0.04f)
						GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
				}
				else
					flickerTimer = 0.08f;
			}
			
			// A counter above maxCharges does the same with the overcharge marker, sharing
			// flickerTimer with the undercharge branch.
			if (counter > maxCharges)
			{
				if (overcounter == 1)
				{
					overclone = Instantiate(overcharge, transform.position, transform.localRotation) as GameObject;
					overclone.transform.parent = transform;
					overclone.GetComponent<Renderer>().sortingLayerName = "hud";
					overcounter = 0;
				}
				if(flickerTimer > 0)
				{
					flickerTimer -= Time.deltaTime;
					if(flickerTimer < 0.08f)
						GetComponent<SpriteRenderer>().color = new Color(0, 0, 1, 0);
					if(flickerTimer < 0.04f)
						GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
				}
				else
					flickerTimer = 0.08f;
			}
			
			// Back inside the range 0 to maxCharges, any markers are removed and the sprite tint
			// is cleared.
			if (counter <= maxCharges && counter >= 0)
			{
				if (undercounter == 0) {
					Destroy(underclone);
					undercounter = 1;
				}
				if (overcounter == 0) 
				{
					Destroy(overclone);
					overcounter = 1;
				}
				GetComponent<SpriteRenderer>().color = new Color(0, 0, 0, 0);
			}
		}
	}
}
