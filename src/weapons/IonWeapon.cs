/*
 * Abstract base for ion weapons. It takes the EventDispatcher from the main camera in Awake and
 * gives subclasses empty startShot/stopShot hooks, helpers that send stun and cooldown events, and
 * a reset that zeroes shootTime and ignitionTime. Subclasses decide what isShooting means, and an
 * interrupt event simply resets the weapon.
 */
using UnityEngine;
using syvefen;

namespace weapons{
    public abstract class IonWeapon : MonoBehaviour
    
    {
        protected EventDispatcher eventDispatcher;
        public WeaponType weaponType;

        public GameObject ionPreflab;
        public GameObject smoke;
        public Transform emitterT;

        protected float shootTime;

        protected float defaultShootTime;
        /// <summary>
        /// Subclasses may treat a positive value as charging, as IonChain does. reset sets it to 0.
        /// </summary>
        public float ignitionTime;
        public float defaultIT;
        
        void Awake()
        {
            eventDispatcher = Camera.main.GetComponentInChildren<syvefen.EventDispatcher>();

        }

        public virtual void startShot(){}
        public virtual void stopShot(){}

        public virtual void disArm() {
            eventDispatcher.sendEvent(new syvefen.WEAPON_STUNNED(gameObject, weaponType));
        }

        public void resetCD(){
            // Unity's implicit bool conversion skips sending when no dispatcher was found or it
            // has been destroyed.
            if (eventDispatcher)
            {
                eventDispatcher.sendEvent(new syvefen.WEAPON_CD(gameObject, weaponType));
            }
        }

        protected abstract bool isShooting();
        
        public virtual void reset() { 
            shootTime = 0;
            ignitionTime = 0;
        }


        public virtual void onInterrupt(syvefen.WEAPON_INTERRUPT gEvent)
        {
            reset();
        }

    }
}
