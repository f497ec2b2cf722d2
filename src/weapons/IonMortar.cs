/*
 * After subscribing to COMBO_MORTAR in Start, spawns one ionPreflab instance at each event's
 * position with a default-constructed rotation. Each instance is passed to MoveToSceneParent, and
 * only the most recent one is kept in projectile. weaponType is forced to MULTI at start.
 */
using UnityEngine;
using syvefen;

namespace weapons{
	public class IonMortar : MonoBehaviour {
	    
		private Animator animator;
		protected EventDispatcher eventDispatcher;
		public weapons.WeaponType weaponType;

        public GameObject ionPreflab;
        private GameObject projectile;

		// Use this for initialization
		void Start () {

			weaponType = weapons.WeaponType.MULTI;

			eventDispatcher = Camera.main.GetComponentInChildren<syvefen.EventDispatcher>();
			eventDispatcher.getWEAPON_Dispatcher().subscribeComboMortar(gameObject);
		}

		public void onComboMortar(syvefen.COMBO_MORTAR gEvent){

            projectile = Instantiate(ionPreflab, gEvent.pos, new Quaternion()) as GameObject;
            elsarex.MoveToSceneParent.moveToScene(projectile);

        }
	}
}
