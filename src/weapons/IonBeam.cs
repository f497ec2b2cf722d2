/*
 * Charges and fires a beam weapon. startShot shows the charge circle and starts an ignition
 * countdown. Update then shrinks the countdown each frame and grows the charge HUD, and when it
 * reaches zero the BeamHandler fires from the emitter. stopShot stops the beam, sends BEAM_STOP
 * and sets a delegate that Update runs to shrink the HUD while the circle is hidden. The timing
 * fields ignitionTime, shootTime and defaultIT are inherited.
 */
using UnityEngine;
using syvefen;
using System.Collections.Generic;

namespace weapons {
	public class IonBeam : IonWeapon {

		public BeamHandler beamHandler;

		private delegate void ResetHUD();
		private Animator animator;
		public List<GameObject> beams;
		public GameObject chargeCircle;
		public GameObject chargeHUD;
		public float resetHUDTime = 0.5f;
		private float resetHUDTimer;
		private ResetHUD resetHUD;
	
		void Start () {
			weaponType = WeaponType.MINUS;
			animator = GetComponentInChildren<Animator>();
			emitterT = GameObject.FindGameObjectWithTag("emitter").GetComponentInChildren<Transform>();
			eventDispatcher.getWEAPON_Dispatcher().subscribeInterrupt(this);
		}
	
		void Update () {
			if(chargeCircle.activeSelf) {
				if(ignitionTime > 0f) {
					ignitionTime -= Time.deltaTime;
					if(ignitionTime <= 0f) {
						ignitionTime = 0f;
						beamHandler.shoot(emitterT);
						chargeCircle.SetActive(false);
						chargeHUD.transform.localScale = new Vector3(1f, 1f, 1f);
					} else {
						// Example: defaultShootTime 2 and defaultIT 1 give a shootTime of 3. The
						// HUD starts at 2/3 height and reaches full height as ignitionTime hits
						// zero.
						chargeHUD.transform.localScale = new Vector3(1f, (shootTime - ignitionTime) / shootTime, 1f);
					}
				}
			} else if (resetHUD != null) {
				// This runs only while the circle is hidden. startShot clears the delegate so that
				// a new charge is not overwritten.
				resetHUD();
			}
		}
			
		public override void startShot () {
			chargeCircle.SetActive(true);
			shootTime = defaultShootTime + defaultIT;		
			ignitionTime = defaultIT;
			resetCD();
			resetHUD = null;
			animator.SetTrigger(Animator.StringToHash("BEAM"));
			eventDispatcher.sendEvent(new WEAPON_SHOT(gameObject, weaponType));
		}
				
		public override void stopShot()	{
			beamHandler.stop();
			chargeCircle.SetActive(false);
			shootTime = 0f;
			animator.SetTrigger(Animator.StringToHash("stop"));
			eventDispatcher.sendEvent(new BEAM_STOP(gameObject));
			resetHUD = new ResetHUD(resetingHUD);
			// Stopping earlier in the charge gives less shrink time. With resetHUDTime 0.5 and
			// defaultIT 1, stopping at ignitionTime 0.4 gives 0.3 s, and stopping after the beam
			// fired gives the full 0.5 s.
			resetHUDTimer = resetHUDTime - (resetHUDTime * ignitionTime / defaultIT);
		}

		private void resetingHUD () {
			resetHUDTimer -= Time.deltaTime;
			if(resetHUDTimer <= 0f) {
				resetHUDTimer = 0f;
				// The shrink ends at 0.01 height, not zero.
				chargeHUD.transform.localScale = new Vector3(1f, 0.01f, 1f);
				resetHUD = null;
			} else {
				chargeHUD.transform.localScale = new Vector3(1f, resetHUDTimer / resetHUDTime, 1f);
			}
		}

		void OnDisable () {
			beamHandler.stop();
		}

		protected override bool isShooting () {
			return false;	
		}

		public override void reset () {
			beamHandler.stop();
			chargeCircle.SetActive(false);
			base.reset();
		}
	}
}
