/*
 * IonWeapon that builds a lightning chain of up to four hops through the nearest targets held by
 * targetContainer. It fires when a COMBO_CHAIN event arrives, or when its charge timer,
 * ignitionTime, counts down to zero. Each hop searches from the previous hit within that hop's
 * range, calls divLife(2) on the target's HitReceiver if it has one, and aims the matching
 * ChainHandler. When a hop finds nothing in range, its handler is aimed at a random point at y =
 * ±5 and the chain ends. After four hits, ChainHandler5 gets such a random end. IonChainAttributes
 * destroys its object after lifeTime seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace weapons
{
    public class IonChain : IonWeapon
    {

        public TargetContainer targetContainer;
	    private Animator animator;
        /// <summary>
        /// Set only by onComboChain. A timer-driven chain starts from the last combo's position.
        /// </summary>
        private Vector3 emittingPos;
        /// <summary>
        /// Maximum hop distances, used in order from the emitting position outward. findClosest
        /// ignores anything 100 or more units away, whatever the range.
        /// </summary>
        public float firstRange;
        public float secondRange;
        public float thirdRange;
        public float fourthRange;

        public GameObject chargeCircle;

        /// <summary>
        /// Handlers 1–4 draw the hops and handler 5 draws the trailing end after a fourth hit.
        /// </summary>
        public ChainHandler ChainHandler1;
        public ChainHandler ChainHandler2;
        public ChainHandler ChainHandler3;
        public ChainHandler ChainHandler4;
        public ChainHandler ChainHandler5;
        // Use this for initialization
        void Start()
        {
            weaponType = WeaponType.DIV;

            // Replaces the dispatcher already taken in the base class Awake with the same lookup.
            eventDispatcher = Camera.main.GetComponentInChildren<syvefen.EventDispatcher>();
            eventDispatcher.getWEAPON_Dispatcher().subscribeComboChain(gameObject);
        }

        // Update is called once per frame
        void Update()
        {
            // While ignitionTime is above 0, the charge circle shows and the timer counts down. In
            // the frame it reaches 0 the chain fires once, and isShooting then turns false, so no
            // further chains follow. Example: 0.5 s at 60 fps shows the circle for about 30
            // frames.
            if (isShooting())
            {
                chargeCircle.SetActive(true);
                ignitionTime -= Time.deltaTime;


                if (ignitionTime <= 0)
                {
                    chargeCircle.SetActive(false);
                    initializeChain();
                }
            }
        }

	    public bool shoot()
        {
            SoundContainer.playAudioClip(SOUND_TYPE.SFX, "chain", "divWeapon");

            // The shot is announced with weaponType before the chain is built.
            eventDispatcher.sendEvent(new syvefen.WEAPON_SHOT(gameObject, weaponType));
            initializeChain();
		    return true;
	    }

	    public void onComboChain(syvefen.COMBO_CHAIN gEvent){
		    emittingPos = gEvent.pos;
		    shoot();
	    }

        void initializeChain() {
            List<GameObject> targets = targetContainer.getTargets();
            // Shared by all hops, so no target is hit twice in one chain. findClosest adds each
            // hop's nearest candidate to it even when that candidate is out of range.
            List<GameObject> ignores = new List<GameObject>();

            GameObject first = findClosest(targets, ignores, emittingPos, firstRange);
            if (first != null)
            {
                HitReceiver r  = first.GetComponent<HitReceiver>();
                if (r != null) { 
                    r.divLife(2);
                }

                ChainHandler1.posFrom = emittingPos;
                ChainHandler1.posTo = first.transform.position;
                ChainHandler1.activateAll();

                SoundContainer.playAudioClip(SOUND_TYPE.SFX, "chain", "impact1");
            }
            else
            {
                ChainHandler1.posFrom = emittingPos;
                Vector2 zufall;
                // On a miss the bolt goes up or down depending on which side of y = 0 it starts,
                // with a random x in [-4, 4]. The Vector2 becomes a Vector3 with z = 0.
                if (emittingPos.y > 0)
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(-4f, 4f),
                     5);
                }
                else
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(-4f, 4f),
                     -5);
                }
                ChainHandler1.posTo = zufall;
                ChainHandler1.activateAll();
                // The chain ends at the first hop that finds no target in range.
                return;
            }

            GameObject second = findClosest(targets, ignores, first.transform.position, secondRange);
            if (second != null)
            {
                HitReceiver r = second.GetComponent<HitReceiver>();
                if (r != null)
                {
                    r.divLife(2);
                }

                ChainHandler2.posFrom = first.transform.position;
                ChainHandler2.posTo =  second.transform.position;
                ChainHandler2.activateAll();

                SoundContainer.playAudioClip(SOUND_TYPE.SFX, "chain", "impact2");
            }
            else
            {
                ChainHandler2.posFrom = first.transform.position;
                Vector2 zufall;
                // Later misses pick an x within two units to the right of the previous hit.
                if (first.transform.position.y > 0)
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(first.transform.position.x, first.transform.position.x + 2),
                     5);
                }
                else
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(first.transform.position.x, first.transform.position.x + 2),
                     -5);
                }
                ChainHandler2.posTo = zufall;
                ChainHandler2.activateAll();
                return;
            }

            GameObject third = findClosest(targets, ignores, second.transform.position, thirdRange);
            if (third != null)            {
                HitReceiver r = third.GetComponent<HitReceiver>();
                if (r != null)
                {
                    r.divLife(2);
                }

                ChainHandler3.posFrom = second.transform.position;
                ChainHandler3.posTo = third.transform.position;
                ChainHandler3.activateAll();

                SoundContainer.playAudioClip(SOUND_TYPE.SFX, "chain", "impact3");
            }
            else
            {
                ChainHandler3.posFrom = second.transform.position;
                Vector2 zufall;
                if (second.transform.position.y > 0)
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(second.transform.position.x, second.transform.position.x + 2),
                     5);
                }
                else
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(second.transform.position.x, second.transform.position.x + 2),
                     -5);
                }
                ChainHandler3.posTo = zufall;
                ChainHandler3.activateAll();
                return;
            }

            GameObject fourth = findClosest(targets, ignores, third.transform.position, fourthRange);
            if (fourth != null) {
                HitReceiver r = fourth.GetComponent<HitReceiver>();
                if (r != null)
                {
                    r.divLife(2);
                }

                ChainHandler4.posFrom = third.transform.position;
                ChainHandler4.posTo = fourth.transform.position;
                ChainHandler4.activateAll();

                SoundContainer.playAudioClip(SOUND_TYPE.SFX, "chain", "impact3");
            }
            else
            {
                ChainHandler4.posFrom = third.transform.position;
                Vector2 zufall;
                if (third.transform.position.y > 0)
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(third.transform.position.x, third.transform.position.x + 2),
                     5);
                }
                else
                {
                    zufall = new Vector2(
                     UnityEngine.Random.Range(third.transform.position.x, third.transform.position.x + 2),
                     -5);
                }
                ChainHandler4.posTo = zufall;
                ChainHandler4.activateAll();
                return;
            }

            // After four hits the fifth segment always ends at a random point.
            ChainHandler5.posFrom = fourth.transform.position;
            Vector2 zufall5;
            if (fourth.transform.position.y > 0)
            {
                zufall5 = new Vector2(
                 UnityEngine.Random.Range(fourth.transform.position.x, fourth.transform.position.x + 2),
                 5);
            }
            else
            {
                zufall5 = new Vector2(
                 UnityEngine.Random.Range(fourth.transform.position.x, fourth.transform.position.x + 2),
                 -5);
            }
            ChainHandler5.posTo = zufall5;
            ChainHandler5.activateAll();
        }

        /// <summary>
        /// Returns the positions of the given objects in the same order.
        /// </summary>
        List<Vector3> returnPos(List<GameObject> transforms) {

            List<Vector3> returner = new List<Vector3>();

            foreach (GameObject t in transforms) {
                returner.Add(t.gameObject.transform.position);
            }

            return returner;
        }

        /// <summary>
        /// Linear scan for the nearest object that is not ignored. Only distances below 100 can
        /// win. The winner, or null if nothing won, is added to ignores before the range test.
        /// Example: the nearest target is 3.2 away and range is 3, so the result is null. An empty
        /// list also gives null.
        /// </summary>
        GameObject findClosest(List<GameObject> receivers, List<GameObject> ignores, Vector3 start, float range)
        {
            GameObject closest = null;
            float currentClosest = 100;
            foreach (GameObject t in receivers)
            {
                if (ignores.Contains(t))
                {
                    continue;
                }

                float distanceTo = Vector3.Distance(t.transform.position, start);
                if (distanceTo < currentClosest)
                {
                    currentClosest = distanceTo;
                    closest = t;
                }

            }
            ignores.Add(closest);
            // Uses an inclusive bound, so a target exactly at range distance is accepted.
            if (range >= currentClosest)
            {
                return closest;
            }
            else {
                return null;
            }
        }

	    /// <summary>
	    /// Charging counts as shooting for as long as ignitionTime is positive.
	    /// </summary>
	    protected override bool isShooting(){
		    if (ignitionTime > 0){
			    return true;
		    }
		    return false;
	    }

	    /// <summary>
	    /// Hides the charge circle, then the base reset zeroes ignitionTime, which stops Update
	    /// from charging.
	    /// </summary>
	    public override void reset(){
            chargeCircle.SetActive(false);
            base.reset ();
	    }
	}

}

/// <summary>
/// Counts lifeTime down each frame and destroys its GameObject once it reaches 0. A zero or
/// negative value destroys it on the first Update.
/// </summary>
public class IonChainAttributes : MonoBehaviour {

    public float lifeTime;

	void Start ()
    {
		
	}

	void Update ()
    {
        lifeTime -= Time.deltaTime;
        if (lifeTime <= 0) {
            Destroy(this.gameObject);
        }
	}

}
