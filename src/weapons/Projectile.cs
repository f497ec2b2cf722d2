/*
 * Moves its object along direction at speed units per second in world space and destroys it once x
 * passes 15. hitSucceeded stops it, triggers the onHit animation, plays an impact sound and
 * disables its 2D collider. On destruction it reports PROJECTILE_DESTROYED with its weaponType.
 */
using UnityEngine;

namespace weapons
{
    public class Projectile : MonoBehaviour
    {

	    public weapons.WeaponType weaponType;
		public Animator animator;
        public float speed;
        public Vector3 direction = Vector3.right;
        syvefen.EventDispatcher eventDispatcher;

        // Use this for initialization
        void Start()
        {
	    	eventDispatcher = Camera.main.GetComponentInChildren<syvefen.EventDispatcher>();
			animator = GetComponentInChildren<Animator>();
        }

        // Update is called once per frame
        void Update()
        {
            // Only the right-hand bound is checked, so a projectile that travels left is not
            // removed here.
            if (this.transform.position.x > 15)
            {
                Destroy(gameObject);
            }
            this.transform.Translate(direction * Time.deltaTime * speed, Space.World);
        }

        public void delteMe(){
            Destroy(gameObject);
        }

		public void hitSucceeded(){
              speed = 0;
              animator.SetTrigger(Animator.StringToHash("onHit"));
			SoundContainer.playAudioClip(SOUND_TYPE.SFX, "cannon", "impact");

			// Disabling the collider prevents further hits while the impact animation plays.
			GetComponent<Collider2D>().enabled = false;
		}

		void OnDestroy()
		{
			// The dispatcher is still null if the object is destroyed before Start has run.
			if(eventDispatcher != null){
				eventDispatcher.sendEvent(new syvefen.PROJECTILE_DESTROYED(this.gameObject, this.weaponType));
			}
		}
    }
}
