/*
 * Tracks an ant's charge and reacts to four kinds of ion hits delivered through 2D triggers. Plus
 * hits are counted in threes before addLife, minus beams call subLife on an igniting entry and at
 * timed intervals while they overlap, and multi and div hits call multiLife and divLife. The ant's
 * own kind of hit (plus on a normal ant, minus on a negative one) lowers charge by 1; the other
 * kind resets charge to startCharge and starts a timed over/under-charge state with a flickering
 * tint and boosted AntMove speed. addLife, subLife, multiLife and divLife end in checkLife.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;
using weapons;
using syvefen;
using elsarex;

namespace enemy
{
    public class AntAttributes : HitReceiver
    {
        public void why()
        {
        }

        /// <summary>
        /// Charge at which checkLife kills the ant.
        /// </summary>
        public int divZero = 0;
        /// <summary>
        /// Seconds allowed between plus hits before the tic count falls back to 0.
        /// </summary>
        public float ticTimer = 0.5f;
        public ParticleSystem gibCannon;
        /// <summary>
        /// Chooses which ion lowers charge: minus for negative ants, plus otherwise; the other one
        /// starts the over/under-charge state.
        /// </summary>
        public bool isNegAnt = false;
        /// <summary>
        /// Time of the last beam check, so OnTriggerStay2D adds the real time between its calls.
        /// </summary>
        private float oldChecked;
        /// <summary>
        /// Beam exposure needed before each minus hit; the index advances to the last entry, which
        /// then repeats. Needs at least one entry: with {1, 0.5}, hits come after 1 s and then
        /// every 0.5 s.
        /// </summary>
        public float[] beamedThresholdTime;
        private int beamedThresholdIndex = 0;
        public ParticleSystem gibBeam;
        public float beamedTimer;

        public const string soundContainer = "beam";
        public const string soundName = "impact";

        public delegate void DieParticle();

        public EnemyType enemyType;
        protected EventDispatcher eventDispatcher;

        public ParticleSystem dieGIP;
        /// <summary>
        /// Set to spawnDieParticle in Awake; checkLife calls it when the ant reaches divZero.
        /// </summary>
        public DieParticle dieParticle;


        public GameObject explosionAnimation;
        /// <summary>
        /// At most six charge balls are drawn, one per charpos slot; checkLife clamps charge itself
        /// to −1..maxCharges+1.
        /// </summary>
        private int maxCharges = 6;
        /// <summary>
        /// Charge as set before Start; over/under-charge resets to it, and startCharge − charge is
        /// the index AntMove gets.
        /// </summary>
        private int startCharge;
        public int charge;

        public int tics = 0;
        private IEnumerator coroutineTics;


        //Boss Attributes
        protected AntMove bossMoveScript;


        //ANT DEATH
        public GameObject deathAnimation;
        public GameObject plusone;
        GameObject plusoneclone;

        public GameObject minusone;
        GameObject minusoneclone;

        public GameObject multitwo;
        GameObject multitwoclone;

        public GameObject divtwo;
        GameObject divtwoclone;

        //antnormalise
        public float overChargeTime = 1f;
        public float deathTime = 1f;
        public GameObject chargeBall;
        public GameObject overcharge;
        public GameObject undercharge;
        GameObject chargeClone;
        IEnumerator normalizeChargeCoroutine;

        /// <summary>
        /// Local offsets of the charge balls; index i holds ball i+1, so the six slots match
        /// maxCharges.
        /// </summary>
        protected Vector2[] charpos = new Vector2[]{ new Vector2(-0.2f, 0), new Vector2(-0.25f, 0.35f), new Vector2(-0.3f, 0.75f),
                                                new Vector2(-0.35f, 0.3f), new Vector2(0.15f, 0.75f), new Vector2(-0.45f, 0.7f)};

        public Vector3 currentChargePos = new Vector3(0, 1.1f, 0);

        public float deathTimer;

        /// <summary>
        /// Seconds the tint waits before going on ([0]) and then off ([1]) in the flicker loop.
        /// </summary>
        private float[] timevaleFlicker = new float[] { 0.125f, 0.075f, 0f};
        private float[] flickerTimer = new float[] { 0f, 0.075f, 0f };

        Color flickerColor = new Color(1f, 0f, 0f, 0f);
        IEnumerator colorFlickIE = null;


        protected List<GameObject> clone;
        void Awake()
        {
            dieParticle = spawnDieParticle;
            // Built in Awake so the list exists before Start's renderCharge and any trigger
            // callback.
            clone = new List<GameObject>();
        }
        protected void Start()
        {
            // Needs a main camera with an EventDispatcher child; OnDestroy undoes the beam
            // subscription.
            eventDispatcher = Camera.main.GetComponentInChildren<EventDispatcher>();
            eventDispatcher.getWEAPON_Dispatcher().subscribeBeam(this.gameObject);
            startCharge = charge;
            spriteRender = GetComponentInChildren<SpriteRenderer>();
            renderCharge(charge);
        }

        // Update is called once per frame
        protected void Update()
        {

        }

        private void OnTriggerEnter2D(Collider2D col)
        {
            switch (col.gameObject.tag)
            {
                case "plusIon":
                    addTic();

                    col.gameObject.GetComponentInChildren<Projectile>().hitSucceeded();
                    break;
                case "minusIon":
                    // Restarts beam timing so OnTriggerStay2D measures from entry; an igniting
                    // beam also hits once straight away.
                    oldChecked = Time.time;
                    beamedTimer = 0;
                    beamedThresholdIndex = 0;
                    gibBeam.Play();
                    SoundContainer.playAudioClip (SOUND_TYPE.SFX, soundContainer, soundName);
                    if (col.GetComponent<BeamHandler>().ignite)
                    {
                        GetComponent<Animator>().SetTrigger("gotHit");
                        subLife();
                    }

                    break;
                case "multiIon":
                    // So the "TutorialAnt" doesn't trigger it's own spawning of enemies.
                    if (isNegAnt) break;

                    multiLife(2);
                    GetComponent<Animator>().SetTrigger("gotHit");
                    break;
                case "divIon":
                    divLife(2);
                    GetComponent<Animator>().SetTrigger("gotHit");
                    break;
            }
        }

        void OnTriggerStay2D(Collider2D col)
        {
            switch (col.gameObject.tag)
            {
                case "minusIon":
                    float timePassed = Time.time - oldChecked;
                    beamedTimer += timePassed;
                    if (beamedTimer >= beamedThresholdTime[beamedThresholdIndex])
                    {
                        beamedTimer = 0;
                        if (beamedThresholdIndex < beamedThresholdTime.Length - 1)
                            beamedThresholdIndex++;
                        GetComponent<Animator>().SetTrigger("gotHit");
                        subLife();

                        Vector3 gibStartPos = transform.position;
                        gibStartPos.x = GetComponent<Collider2D>().bounds.min.x;
                        // Sends the beam the ant's position with x moved to the collider's left
                        // edge.
                        col.SendMessage("onStay", new BeamHandler.HitSender(gameObject, gibStartPos));
                    }
                    oldChecked = Time.time;
                    break;
            }

        }

        void OnTriggerExit2D(Collider2D col)
        {
            switch (col.gameObject.tag)
            {
                case "minusIon":
                    Vector3 gibStartPos = transform.position;
                    gibStartPos.x = GetComponent<Collider2D>().bounds.min.x;
                    // Same edge position as in OnTriggerStay2D, but the receiver is optional; the
                    // reset makes a later beam start again at the first threshold.
                    col.SendMessage("onExit", new BeamHandler.HitSender(gameObject, gibStartPos), SendMessageOptions.DontRequireReceiver);
                    beamedTimer = 0;
                    beamedThresholdIndex = 0;
                    gibBeam.Stop();
                    SoundContainer.stopAudioClip(soundName);
                    break;
            }
            
        }

        public void beamStop(BEAM_STOP gEvent) {
            gibBeam.Stop();
        }

        void OnDestroy()
        {
            eventDispatcher.getWEAPON_Dispatcher().removeBeam(this.gameObject);
        }


        public virtual void triggerDeath()
        {
            eventDispatcher.sendEvent(new ENEMY_WILLDIE(gameObject, enemyType));

            GetComponent<Animator>().SetBool("death", true);
        }

        /// <summary>
        /// Called by the end of the death clip; the ant kinds spawn their remains and leave here.
        /// </summary>
        public virtual void aboutToDie()
        {
        }

        public void spawnDieParticle()
        {
            ParticleSystem explosion = Instantiate(dieGIP, this.transform.position, this.transform.localRotation) as ParticleSystem;
        }

        /// <summary>
        /// Example: startCharge 3 and charge falls to 2, so AntMove gets setSpeedTrait(1, false);
        /// startCharge − charge must stay a valid speedUpByCharge index. Clamping comes last, so
        /// the balls and speed above use the unclamped charge; with maxCharges 6 the range is
        /// −1..7.
        /// </summary>
        public virtual void checkLife()
        {
            renderCharge(charge);
            if (charge == divZero)
            {
                triggerDeath();
                GetComponent<Collider2D>().enabled = false;
                //Give AntMove a change to catch the collider2d setting to false first before the rest is overwritten.
                if (bossMoveScript != null) bossMoveScript.enabled = false;

                dieParticle();
            }

            if (bossMoveScript != null) {
                bossMoveScript.setSpeedTrait(startCharge - charge, false);
            } 

            if (charge < -1)
            {
                charge = -1;
            }
            else if (charge > 0 && charge > maxCharges + 1)
            {
                charge = (maxCharges + 1);
            }
        }

        protected virtual void handleDeath()
        {
            
            GetComponent<Animator>().SetTrigger(Animator.StringToHash("death"));
            Destroy(gameObject);
        }

        /// <summary>
        /// For a normal ant a completed plus hit lowers charge by 1 (previous 3, after 2 in the
        /// ENEMY_HIT); a negative ant goes into overCharge instead, and while a charge marker
        /// exists the hit only ends that state early, leaving charge as it is. The plusone popup
        /// appears at local (−1.3, 0) only when the new charge is at most 7.
        /// </summary>
        public override void addLife()
        {
            GetComponent<Animator>().SetTrigger("gotHit");
            strikedRendering();

            if (isNegAnt)
            {
                overCharge();
                return;
            }

            if (chargeClone != null)
            {
                doNormalizeCharge();
                return;
            }


            ENEMY_HIT evt = new ENEMY_HIT(gameObject, enemyType, WeaponType.PLUS);
            evt.previousCharge = charge;
            charge -= 1;
            if (charge <= 7) {
                plusoneclone = Instantiate(plusone, this.transform.position, this.transform.localRotation) as GameObject;
                plusoneclone.transform.parent = this.transform;
                plusoneclone.transform.localPosition = new Vector2(-1.3f, 0);
            }

            if (bossMoveScript != null) {
                bossMoveScript.receivedHit();
            }

            evt.chargeAfterHit = charge;
            if (eventDispatcher)
            {
                eventDispatcher.sendEvent(evt);
            }
            
            checkLife();
        }

        /// <summary>
        /// Each plus hit restarts resetTic, so each of the three hits must come within ticTimer of
        /// the one before: with 0.5 s, hits at 0, 0.3 and 0.6 s reach addLife, while hits at 0 and
        /// 0.6 s count 1 and then 1 again.
        /// </summary>
        void addTic()
        {
            tics++;
            gibCannon.Play();
            if (coroutineTics != null)
            {
                StopCoroutine(coroutineTics);
            }
            if (tics == 3)
            {
                addLife();
                coroutineTics = null;
                tics = 0;
            }
            else
            {
                // The last charge ball, if any is shown, plays the hit.
                if (clone.Count > 0)
                    clone[clone.Count-1].GetComponent<Animator>().SetTrigger(Animator.StringToHash("gotHit"));
                coroutineTics = resetTic();
                StartCoroutine(coroutineTics);
                
            }

            
        }

        IEnumerator resetTic()
        {
            yield return new WaitForSeconds(ticTimer);

            tics = 0;
        }

        /// <summary>
        /// Mirror of addLife for the minus beam: a normal ant goes into underCharge, and a negative
        /// ant loses 1 charge and shows minusone when the new charge is at least −1. Unlike addLife
        /// it does not call receivedHit on AntMove.
        /// </summary>
        public override void subLife()
        {
            strikedRendering();

            if (!isNegAnt) {
                underCharge();
                return;
            }

            if (chargeClone != null)
            {
                doNormalizeCharge();
                return;
            }

            ENEMY_HIT evt = new ENEMY_HIT(gameObject, enemyType, WeaponType.MINUS);
            evt.previousCharge = charge;
            charge -= 1;
            if (charge >= -1) {
                minusoneclone = Instantiate(minusone, this.transform.position, this.transform.localRotation) as GameObject;
                minusoneclone.transform.parent = this.transform;
                minusoneclone.transform.localPosition = new Vector2(-1.3f, 0);
            }

            evt.chargeAfterHit = charge;
            if (eventDispatcher)
            {
                eventDispatcher.sendEvent(evt);
            }

            checkLife();
        }

        /// <summary>
        /// Sets charge to 0 regardless of factor, which with the default divZero of 0 is the death
        /// charge.
        /// </summary>
        public override void multiLife(int factor)
        {
            strikedRendering();

            ENEMY_HIT evt = new ENEMY_HIT(gameObject, enemyType, WeaponType.MULTI);
            evt.previousCharge = charge;
            charge = 0;
            multitwoclone = Instantiate(multitwo, this.transform.position, this.transform.localRotation) as GameObject;
            multitwoclone.transform.parent = this.transform;
            multitwoclone.transform.localPosition = new Vector2(-1.3f, 0);

            if (bossMoveScript != null) {
                bossMoveScript.receivedHit();
            }

            evt.chargeAfterHit = charge;
            eventDispatcher.sendEvent(evt);

            checkLife();
        }

        

        /// <summary>
        /// Same as multiLife, with a DIV event and the divtwo popup.
        /// </summary>
        public override void divLife(int factor)
        {
            strikedRendering();
            GetComponent<Animator>().SetTrigger("gotHit");

            ENEMY_HIT evt = new ENEMY_HIT(gameObject, enemyType, WeaponType.DIV);
            evt.previousCharge = charge;
            charge = 0;
            divtwoclone = Instantiate(divtwo, this.transform.position, this.transform.localRotation) as GameObject;
            divtwoclone.transform.parent = this.transform;
            divtwoclone.transform.localPosition = new Vector2(-1.3f, 0);

            if (bossMoveScript != null) {
                bossMoveScript.receivedHit();
            }

            evt.chargeAfterHit = charge;
            eventDispatcher.sendEvent(evt);

            checkLife();
        }

        /// <summary>
        /// Destroys the balls at once, unlike turnOffCharges, which only triggers their gotDeleted
        /// animation and drops them from the list.
        /// </summary>
        public void resetCounter()
        {

            for (int i = 0; i < clone.Count; i++)
            {
                Destroy(clone[i]);
            }
            clone.Clear();
        }

        /// <summary>
        /// Compares the wanted charge with the balls shown: charge 3 with 1 ball adds balls at
        /// charpos[1] and [2]; charge −1 removes all of them.
        /// </summary>
        void renderCharge(int currentCharge)
        {
            int diff = currentCharge - clone.Count;
            if (diff < 0)
            {
                turnOffCharges(diff);
            }
            else if (diff > 0)
            {
                turnOnCharges(diff);
            }
        }

        /// <summary>
        /// Fills slots from the current count up to the field charge, capped at maxCharges; diff
        /// only chose this branch. Charge 8 with 6 balls adds none.
        /// </summary>
        void turnOnCharges(int diff)
        {
            int cloneIndex = clone.Count;
            int chargecount = charge;
            if (chargecount > this.maxCharges)
                chargecount = this.maxCharges;
            for (int i = cloneIndex; i < chargecount; i++)
            {
                GameObject ball = Instantiate(chargeBall, this.transform.position, this.transform.localRotation) as GameObject;
                ball.transform.parent = this.transform;
                ball.transform.localPosition = charpos[i];

                clone.Add(ball);
            }
        }

        void turnOffCharges(int diff)
        {
            // diff is negative, so this is the first slot to remove, clamped to 0.
            int cloneIndex = clone.Count + diff;
            if (cloneIndex < 0)
            {
                cloneIndex = 0;
            }
            for (int cloneToD = clone.Count - 1; cloneToD >= cloneIndex; cloneToD--)
            {
                GameObject ball = clone[cloneToD];
                ball.GetComponent<Animator>().SetTrigger(Animator.StringToHash("gotDeleted"));
                clone.Remove(ball);

            }
        }

        /// <summary>
        /// Entered when a negative ant takes plus: it spawns the undercharge marker, tints red and
        /// sends ENEMY_UNDERCHARGED; a marker that is already present is kept, so repeat hits add
        /// none.
        /// </summary>
        public void overCharge()
        {
            ouCharge();

            if(chargeClone == null) {
                chargeClone = Instantiate(undercharge, transform.position, this.transform.localRotation) as GameObject;
                chargeClone.transform.parent = this.transform;
                chargeClone.GetComponent<Renderer>().sortingLayerName = "Enemy";
            }

            flickerColor = new Color(1f, 0f, 0f, 0f);
            GetComponent<SpriteRenderer>().color = flickerColor;
            timevaleFlicker.CopyTo(flickerTimer, 0);

            if (eventDispatcher)
            {
                eventDispatcher.sendEvent(new ENEMY_UNDERCHARGED(gameObject, enemyType));
            }
        }

        /// <summary>
        /// Counterpart for a normal ant hit by minus: the overcharge marker, a blue tint and
        /// ENEMY_OVERCHARGED.
        /// </summary>
        public void underCharge() 
        {
            ouCharge();

            if (chargeClone == null) {
                chargeClone = Instantiate(overcharge, transform.position, this.transform.localRotation) as GameObject;
                chargeClone.transform.parent = this.transform;
                chargeClone.GetComponent<Renderer>().sortingLayerName = "Enemy";
            }

            flickerColor = new Color(0f, 0f, 1f, 0f);
            GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 1f, 0f);
            timevaleFlicker.CopyTo(flickerTimer, 0);

            if (eventDispatcher)
            {
                eventDispatcher.sendEvent(new ENEMY_OVERCHARGED(gameObject, enemyType));
            }
        }

        /// <summary>
        /// Resets charge to startCharge and redraws it, then boosts AntMove with setSpeedTrait(3,
        /// true), twice baseSpeed plus speedUpByCharge[3]. Restarting the countdown means repeated
        /// wrong hits extend the state.
        /// </summary>
        public void ouCharge()
        {
            charge = startCharge;
            renderCharge(charge);
            
            bossMoveScript.setSpeedTrait(3, true);

            if (normalizeChargeCoroutine != null)
            {
                StopCoroutine(normalizeChargeCoroutine);
            }
            normalizeChargeCoroutine = normaliseCharge();
            StartCoroutine(normalizeChargeCoroutine);

            colorFlickIE = flickColor();
            StartCoroutine(colorFlickIE);
        }

        /// <summary>
        /// flickColor and flickNormal start each other and keep the running one in colorFlickIE, so
        /// doNormalizeCharge can stop it: with the defaults the tint comes on after 0.125 s and
        /// clears 0.075 s later, a 0.2 s cycle.
        /// </summary>
        public IEnumerator flickColor()
        {
            yield return new WaitForSeconds(timevaleFlicker[0]);
            GetComponent<SpriteRenderer>().color = flickerColor;

            StopCoroutine(colorFlickIE);
            colorFlickIE = flickNormal();
            StartCoroutine(colorFlickIE);
        }

        public IEnumerator flickNormal()
        {
            yield return new WaitForSeconds(timevaleFlicker[1]);
            GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);

            StopCoroutine(colorFlickIE);
            colorFlickIE = flickColor();
            StartCoroutine(colorFlickIE);
        }

        /// <summary>
        /// Ends the state after overChargeTime seconds, 1 by default.
        /// </summary>
        public IEnumerator normaliseCharge()
        {
            yield return new WaitForSeconds(overChargeTime);

            doNormalizeCharge();
        }

        /// <summary>
        /// Stops both timers, removes the marker and tint, and sets AntMove back to the speed for
        /// the current charge; if charge is still startCharge, the index is 0.
        /// </summary>
        void doNormalizeCharge() {
            StopCoroutine(normalizeChargeCoroutine);
            StopCoroutine(colorFlickIE);
            flickerTimer[0] = 0;
            Destroy(chargeClone);
            GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 0f, 0f);
            bossMoveScript.setSpeedTrait(startCharge - charge, false);
        }
    }
}
