/*
 * Routes weapon events to subscribers. Each event type has its own receiver list, which the
 * subscribe methods fill and the remove methods or clear empty. receiveEvent picks a list by the
 * event's runtime type and calls a fixed method name on each entry through SendMessage, passing
 * the event. An entry whose scripts lack that method raises no error. The component lists accept
 * duplicates. The four combo lists and the beam-stop list hold game objects and skip any that are
 * already present. subscribeAll fills every list except beam-stop, and unsubscribeAll reverses it.
 */
using System.Collections.Generic;
using UnityEngine;
using syvefen;

namespace syvefen {
	public class WEAPON_Dispatcher {
		//List for all receivers
		List<MonoBehaviour> _projectileDetonateReceiver;
		List<MonoBehaviour> _projectileDestroyedReceiver;
		List<MonoBehaviour> _projectileHiteceiver;
		List<MonoBehaviour> _projectileShotReceiver;
		/// <summary>
		/// The combo and beam-stop lists hold game objects rather than components, so one entry
		/// stands for the whole object.
		/// </summary>
		List<GameObject> _comboFiredReceiver;
		List<GameObject> _comboChainReceiver;
		List<GameObject> _comboMortarReceiver;
		List<GameObject> _comboHelper;
		List<GameObject> _beamStopReceiver;
		List<MonoBehaviour> _cdReceiver;
		List<MonoBehaviour> _ignitionReceiver;
		List<MonoBehaviour> _pickUpReceiver;
		List<MonoBehaviour> _readyReceiver;
		List<MonoBehaviour> _scrambledReceiver;
		List<MonoBehaviour> _shotReceiver;
		List<MonoBehaviour> _stunnedReceiver;
		List<MonoBehaviour> _switchedReceiver;
		List<MonoBehaviour> _interruptReceiver;


		/// <summary>
		/// Every list starts empty, so receiveEvent on a new dispatcher reaches nobody.
		/// </summary>
		public WEAPON_Dispatcher () {
			_projectileDetonateReceiver = new List<MonoBehaviour>();
			_projectileDestroyedReceiver = new List<MonoBehaviour>();
			_projectileHiteceiver = new List<MonoBehaviour>();
			_projectileShotReceiver = new List<MonoBehaviour>();
			_comboFiredReceiver = new List<GameObject>();
			_comboChainReceiver = new List<GameObject>();
			_comboMortarReceiver = new List<GameObject>();
			_comboHelper = new List<GameObject>();
			_beamStopReceiver = new List<GameObject>();
			_cdReceiver = new List<MonoBehaviour>();
			_ignitionReceiver = new List<MonoBehaviour>();
			_pickUpReceiver = new List<MonoBehaviour>();
			_readyReceiver = new List<MonoBehaviour>();
			_scrambledReceiver = new List<MonoBehaviour>();
			_shotReceiver = new List<MonoBehaviour>();
			_stunnedReceiver = new List<MonoBehaviour>();
			_switchedReceiver = new List<MonoBehaviour>();
			_interruptReceiver = new List<MonoBehaviour>();
		}

		/// <summary>
		/// Branches are tested in order and only the first match runs, so a type deriving from an
		/// earlier-tested type would go only to that earlier list. SendMessage on a component
		/// reaches every script on its game object. If two components of one object are both
		/// listed, each script there gets two calls.
		/// </summary>
		public void receiveEvent (WEAPON_Event gEvent) {
			if (gEvent is PROJECTILE_DETONATE) {
				// Handlers must not add to or remove from the list being walked here, because
				// changing a List during foreach throws InvalidOperationException.
				foreach (MonoBehaviour go in _projectileDetonateReceiver) {
					// The event is cast to its concrete type for the handler.
					go.SendMessage("onProjectileDetonate", gEvent as PROJECTILE_DETONATE, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is PROJECTILE_DESTROYED) {
				foreach (MonoBehaviour go in _projectileDestroyedReceiver) {
					go.SendMessage("onProjectileDestroyed", gEvent as PROJECTILE_DESTROYED, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is PROJECTILE_HIT) {
				foreach (MonoBehaviour go in _projectileHiteceiver) {
					go.SendMessage("onProjectileHit", gEvent as PROJECTILE_HIT, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is PROJECTILE_SHOT) {
				foreach (MonoBehaviour go in _projectileShotReceiver) {
					go.SendMessage("onProjectileShot", gEvent as PROJECTILE_SHOT, SendMessageOptions.DontRequireReceiver);
				}
			} 
			else if (gEvent is BEAM_STOP) {
				// Beam stops reach only objects added through subscribeBeam, because subscribeAll
				// does not touch this list.
				foreach (GameObject go in _beamStopReceiver) {
					go.SendMessage("beamStop", gEvent as BEAM_STOP, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_CD) {
				foreach (MonoBehaviour go in _cdReceiver) {
					go.SendMessage("onCd", gEvent as WEAPON_CD, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_IGNITION) {
				foreach (MonoBehaviour go in _ignitionReceiver) {
					go.SendMessage("onIgnition", gEvent as WEAPON_IGNITION, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_PICKUP) {
				foreach (MonoBehaviour go in _pickUpReceiver) {
					go.SendMessage("onPickUp", gEvent as WEAPON_PICKUP, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_READY) {
				foreach (MonoBehaviour go in _readyReceiver) {
					go.SendMessage("onReady", gEvent as WEAPON_READY, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_SCRAMBLED) {
				foreach (MonoBehaviour go in _scrambledReceiver) {
					go.SendMessage("onScrambled", gEvent as WEAPON_SCRAMBLED, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_SHOT) {
				foreach (MonoBehaviour go in _shotReceiver) {
					go.SendMessage("onShot", gEvent as WEAPON_SHOT, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_STUNNED) {
				foreach (MonoBehaviour go in _stunnedReceiver) {
					go.SendMessage("onStunned", gEvent as WEAPON_STUNNED, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_SWITCHED) {
				foreach (MonoBehaviour go in _switchedReceiver) {
					go.SendMessage("onSwitched", gEvent as WEAPON_SWITCHED, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is WEAPON_INTERRUPT) {
				foreach (MonoBehaviour go in _interruptReceiver) {
					go.SendMessage("onInterrupt", gEvent as WEAPON_INTERRUPT, SendMessageOptions.DontRequireReceiver);
				}		
			}
			else if (gEvent is COMBO_FIRED) {
				// For example, two components of one object passed to subscribeAll leave a single
				// entry here, so each script on that object gets onComboFired once.
				foreach (GameObject go in _comboFiredReceiver) {
					go.SendMessage("onComboFired", gEvent as COMBO_FIRED, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is COMBO_CHAIN) {
				foreach (GameObject go in _comboChainReceiver) {
					go.SendMessage("onComboChain", gEvent as COMBO_CHAIN, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is COMBO_MORTAR) {
				foreach (GameObject go in _comboMortarReceiver) {
					go.SendMessage("onComboMortar", gEvent as COMBO_MORTAR, SendMessageOptions.DontRequireReceiver);
				}
			}
			else if (gEvent is COMBO_HELPER) {
				foreach (GameObject go in _comboHelper) {
					go.SendMessage("onComboHelper", gEvent as COMBO_HELPER, SendMessageOptions.DontRequireReceiver);
				}
			}
		}

		/// <summary>
		/// Each call adds one more entry to every component list, so subscribing the same component
		/// twice doubles its deliveries. The combo lists take its game object only if it is absent.
		/// </summary>
		public void subscribeAll (MonoBehaviour subscriber) {
			_projectileDetonateReceiver.Add(subscriber);
			_projectileDestroyedReceiver.Add(subscriber);
			_projectileHiteceiver.Add(subscriber);
			_projectileShotReceiver.Add(subscriber);
			if (!_comboFiredReceiver.Contains(subscriber.gameObject)) {
				_comboFiredReceiver.Add(subscriber.gameObject);
			}
			if (!_comboChainReceiver.Contains(subscriber.gameObject)) {
				_comboChainReceiver.Add(subscriber.gameObject);
			}
			if (!_comboMortarReceiver.Contains(subscriber.gameObject)) {
				_comboMortarReceiver.Add(subscriber.gameObject);
			}
			if (!_comboHelper.Contains(subscriber.gameObject)) {
				_comboHelper.Add(subscriber.gameObject);
			}
			_cdReceiver.Add(subscriber);
			_ignitionReceiver.Add(subscriber);
			_pickUpReceiver.Add(subscriber);
			_readyReceiver.Add(subscriber);
			_scrambledReceiver.Add(subscriber);
			_shotReceiver.Add(subscriber);
			_stunnedReceiver.Add(subscriber);
			_switchedReceiver.Add(subscriber);
			_interruptReceiver.Add(subscriber);
		}

		/// <summary>
		/// List.Remove drops only the first match, so one call undoes one subscribeAll in each
		/// component list.
		/// </summary>
		public void unsubscribeAll (MonoBehaviour subscriber) {
			// The projectile lists must lose this subscriber before the Exists check below, or the
			// subscriber itself would match and its combo entries would stay.
			_projectileDetonateReceiver.Remove(subscriber);
			_projectileDestroyedReceiver.Remove(subscriber);
			_projectileHiteceiver.Remove(subscriber);
			_projectileShotReceiver.Remove(subscriber);
			// The shared combo entry of the game object goes only with its last subscribed component.
			if (!_projectileDetonateReceiver.Exists(m => m.gameObject == subscriber.gameObject)) {
				// Only subscribeAll adds to the detonate list, so any entry left there for this
				// object means another of its components is still fully subscribed.
				_comboFiredReceiver.Remove(subscriber.gameObject);
				_comboChainReceiver.Remove(subscriber.gameObject);
				_comboMortarReceiver.Remove(subscriber.gameObject);
				_comboHelper.Remove(subscriber.gameObject);
			}
			_cdReceiver.Remove(subscriber);
			_ignitionReceiver.Remove(subscriber);
			_pickUpReceiver.Remove(subscriber);
			_readyReceiver.Remove(subscriber);
			_scrambledReceiver.Remove(subscriber);
			_shotReceiver.Remove(subscriber);
			_stunnedReceiver.Remove(subscriber);
			_switchedReceiver.Remove(subscriber);
			_interruptReceiver.Remove(subscriber);
		}

		/// <summary>
		/// Repeated calls for the same game object keep a single entry, as in the other combo
		/// subscriptions.
		/// </summary>
		public void subscribeComboFired (GameObject go) {
			if (!_comboFiredReceiver.Contains(go)) {
				_comboFiredReceiver.Add(go);
			}
		}

		public void subscribeComboChain (GameObject go) {
			if (!_comboChainReceiver.Contains(go)) {
				_comboChainReceiver.Add(go);
			}
		}

		public void subscribeComboMortar (GameObject go) {
			if (!_comboMortarReceiver.Contains(go)) {
				_comboMortarReceiver.Add(go);
			}
		}

		public void subscribeComboHelper (GameObject go) {
			if (!_comboHelper.Contains(go)) {
				_comboHelper.Add(go);
			}
		}

		/// <summary>
		/// There is no duplicate check here, so each call adds one more delivery.
		/// </summary>
		public void subscribeProjectileDestroyed (MonoBehaviour subscriber) {
			_projectileDestroyedReceiver.Add(subscriber);
		}

		public void subscribeProjectileHit (MonoBehaviour subscriber) {
			_projectileHiteceiver.Add(subscriber);
		}

		public void subscribeProjectileShot (MonoBehaviour subscriber) {
			_projectileShotReceiver.Add(subscriber);
		}

		/// <summary>
		/// Beam-stop subscribers are game objects checked for duplicates, and removeBeam takes them
		/// out again.
		/// </summary>
		public void subscribeBeam (GameObject subscriber) {
			if (!_beamStopReceiver.Contains(subscriber)) {
				_beamStopReceiver.Add(subscriber);
			}
		}

		public void removeBeam (GameObject subscriber) {
			_beamStopReceiver.Remove(subscriber);
		}

		public void subscribeCd (MonoBehaviour subscriber) {
			_cdReceiver.Add(subscriber);
		}

		public void subscribeIgnition (MonoBehaviour subscriber) {
			_ignitionReceiver.Add(subscriber);
		}

		public void subscribePickUp (MonoBehaviour subscriber) {
			_pickUpReceiver.Add(subscriber);
		}

		public void subscribeReady (MonoBehaviour subscriber) {
			_readyReceiver.Add(subscriber);
		}

		public void subscribeScrambled (MonoBehaviour subscriber) {
			_scrambledReceiver.Add(subscriber);
		}

		public void subscribeShot (MonoBehaviour subscriber) {
			_shotReceiver.Add(subscriber);
		}

		/// <summary>
		/// Removes one occurrence from the shot list only, and the component keeps its other
		/// subscriptions.
		/// </summary>
		public void unbscribeShot (MonoBehaviour subscriber) {
			_shotReceiver.Remove(subscriber);
		}

		public void subscribeStunned (MonoBehaviour subscriber) {
			_stunnedReceiver.Add(subscriber);
		}

		public void subscribeSwitched (MonoBehaviour subscriber) {
			_switchedReceiver.Add(subscriber);
		}

		public void subscribeInterrupt (MonoBehaviour subscriber) {
			_interruptReceiver.Add(subscriber);
		}

		/// <summary>
		/// Empties all eighteen lists at once, including beam-stop entries, which unsubscribeAll
		/// leaves alone.
		/// </summary>
		public void clear () {
			_projectileDetonateReceiver.Clear();
			_projectileDestroyedReceiver.Clear();
			_projectileHiteceiver.Clear();
			_projectileShotReceiver.Clear();
			_cdReceiver.Clear();
			_ignitionReceiver.Clear();
			_pickUpReceiver.Clear();
			_readyReceiver.Clear();
			_scrambledReceiver.Clear();
			_shotReceiver.Clear();
			_comboFiredReceiver.Clear();
			_comboChainReceiver.Clear();
			_comboMortarReceiver.Clear();
			_comboHelper.Clear();
			_beamStopReceiver.Clear();
			_stunnedReceiver.Clear();
			_switchedReceiver.Clear();
			_interruptReceiver.Clear();
		}
	}
}
