/*
 * Fires a stream of ion shots whose vertical spread widens the longer the trigger is held.
 * startShot fires at once, and doShot reschedules itself every shootingFrequency seconds through
 * Invoke until stopShot or a new startShot cancels it. Update runs whichever timer delegate is
 * set. countUpShot raises shootingTimer toward spreadSpeed while firing, countDownShot lowers it
 * toward zero afterwards, and both draw the remaining spread range on spreadHUD. shootingTimer is
 * kept between bursts, so firing again soon after resumes with some spread.
 */
using UnityEngine;
using syvefen;
using elsarex;

namespace weapons {
	public class IonCannon : IonWeapon {
		private delegate void ShotTimer ();

		public float shootingTimer = invalidShootingTimer;
		public float shootingFrequency = 0.2f;
		public float stableShootingTime = 1f;
		public float spreadSpeed = 3f;
		public float spreadAmplitude = 1f;
		public float resetShotTime = 1f;
		public const float invalidShootingTimer = -1f;
		public int frame = 1;
		public bool shot = false;
		public float slowDownCounter = 0.5f;
		private Animator animator;
		public GameObject bullet;
		public GameObject mgFire;
		public GameObject spreadHUD;
		private ShotTimer shotTimer;

		void Start () {
			weaponType = WeaponType.PLUS;
			animator = GetComponent<Animator>();
					}

		void Update () {
			if(shotTimer != null) {
				shotTimer();
			}
		}

		private void countUpShot () {
			shootingTimer += Time.deltaTime;
			if(shootingTimer >= spreadSpeed) {
				shootingTimer = spreadSpeed;
				shotTimer = null;
				spreadHUD.transform.localScale = new Vector3(1f, 0.01f, 1f);
			} else if(shootingTimer > stableShootingTime) {	
				// Example: stableShootingTime 1 and spreadSpeed 3 with a timer of 2 give a HUD
				// height of 1 - 1/2 = 0.5.
				spreadHUD.transform.localScale = new Vector3(1f, 1f - (shootingTimer - stableShootingTime) / (spreadSpeed - stableShootingTime), 1f);
			}
		}

		private void countDownShot () {
			// With slowDownCounter 0.5, the timer falls at half the rate it rose.
			shootingTimer -= Time.deltaTime * slowDownCounter;
			if(shootingTimer <= 0f) {
				shootingTimer = 0f;
				shotTimer = null;
				spreadHUD.transform.localScale = new Vector3(1f, 1f, 1f);
			} else if(shootingTimer > stableShootingTime) {	
				spreadHUD.transform.localScale = new Vector3(1f, 1f - (shootingTimer - stableShootingTime) / (spreadSpeed - stableShootingTime), 1f);
			}
		}
		
		private void doShot () {
			GameObject ion = Instantiate(ionPreflab, emitterT.position, new Quaternion()) as GameObject;
			MoveToSceneParent.moveToScene(ion);

			// A bullet object spawns 2.5 units left of the emitter alongside each ion shot.
			MoveToSceneParent.moveToScene(Instantiate(bullet, emitterT.position - new Vector3(2.5f, 0f, 0f), new Quaternion()) as GameObject);

			float offset = 0.0f;
			if(shootingTimer > stableShootingTime)
			{
				if( shootingTimer <= spreadSpeed )
				{
					// The offset grows linearly from 0 to half of spreadAmplitude. With stable 1,
					// spread 3, amplitude 1 and a timer of 2, the offset is 0.25.
					offset =((shootingTimer - stableShootingTime) / (spreadSpeed- stableShootingTime))*(spreadAmplitude / 2f);
				}
				else
				{
					offset = spreadAmplitude / 2f;
				}
			}
			// The roll lands in [0, offset]. frame flips between 1 and -1 after each shot, so
			// consecutive shots deviate up and down in turn.
			float rnd = Random.Range(0f, offset *10f)/10f;
			rnd = rnd * frame;
			frame *= -1;
			ion.GetComponent<Projectile>().direction.y = rnd;

			Invoke("doShot", shootingFrequency);
		}
		
		protected override bool isShooting () {
			return false;
		}

		public override void startShot () {	
			// Cancelling first keeps a single doShot chain running if startShot is called twice.
			CancelInvoke();
			shot = !shot;
			eventDispatcher.sendEvent(new WEAPON_SHOT(gameObject, WeaponType.PLUS));
			animator.SetTrigger(Animator.StringToHash("MG"));
			mgFire.SetActive(true);
			shotTimer = new ShotTimer(countUpShot);
			doShot();	
		}
		
		public override void stopShot () {
			shot = !shot;
			CancelInvoke();
			mgFire.SetActive(false);
			shotTimer = new ShotTimer(countDownShot);
			animator.SetTrigger(Animator.StringToHash("stop"));
		}	

		public void resetTimer () {
			// Zeroes the spread timer so the next burst starts with no spread, and leaves any
			// running timer delegate in place.
			shootingTimer = 0f;
		}
	}
}
