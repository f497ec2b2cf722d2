/*
 * Fans enemy events out to subscribed components by kind. Each kind has its own receiver list. The
 * subscribe methods append to those lists, and receiveEvent picks one list and sends a named
 * message to every component in it. It picks the list by the event's finalType, or by its runtime
 * class for spawned and will-die events. The event classes below set module to ENEMY_Event in
 * their shared base constructor, which is how the central EventDispatcher hands them here, and
 * each subclass constructor sets finalType to its own class. Entries stay in the lists until
 * unsubscribeAll, unSubscribeKilled or clear removes them.
 */
using System;
using UnityEngine;

namespace syvefen
{
    /// <summary>
    /// SendMessage on a component reaches every script on that component's GameObject, so if two
    /// components of one GameObject are both subscribed to a kind, each of them runs its handler
    /// twice per event.
    /// </summary>
    public class ENEMY_Dispatcher
    {
        private System.Collections.Generic.List<MonoBehaviour> _attackReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _incomingReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _spawnedReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _willDieReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _killedReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _destroyedReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _lastoneReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _hitReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _overChargedReceiver;
        private System.Collections.Generic.List<MonoBehaviour> _underChargedReceiver;

        /// <summary>
        /// Every list starts empty. The cached Types are the values receiveEvent compares finalType
        /// against; spawned and will-die have no cached Type because receiveEvent tests those two
        /// with is.
        /// </summary>
        public ENEMY_Dispatcher()
        {
            _attackReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _incomingReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _spawnedReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _willDieReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _killedReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _destroyedReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _lastoneReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _hitReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _overChargedReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            _underChargedReceiver = new System.Collections.Generic.List<MonoBehaviour>();
            attack = typeof(ENEMY_ATTACK);
            incoming = typeof(ENEMY_INCOMING);
            killed = typeof(ENEMY_KILLED);
            destroyed = typeof(ENEMY_DESTROYED);
            lastone = typeof(ENEMY_LASTONE);
            hit = typeof(ENEMY_HIT);
            overCharged = typeof(ENEMY_OVERCHARGED);
            underCharged = typeof(ENEMY_UNDERCHARGED);
        }
        /// <summary>
        /// These are declared after the constructor, which C# allows; they are assigned only in the
        /// constructor and read only in receiveEvent.
        /// </summary>
        Type attack;
        Type incoming;
        Type killed;
        Type destroyed;
        Type lastone;
        Type hit;
        Type overCharged;
        Type underCharged;

        /// <summary>
        /// At most one branch runs, because the branches are tried in order and finalType holds a
        /// single value. Example: new ENEMY_HIT(go, t, w) has finalType typeof(ENEMY_HIT); it fails
        /// attack, incoming, both is tests, killed, destroyed and lastone, then matches hit and
        /// sends onHit to each component in _hitReceiver. A bare ENEMY_Event, whose finalType is
        /// null, matches nothing and is dropped, and a null gEvent throws on the first line.
        /// </summary>
        public void receiveEvent(ENEMY_Event gEvent)
        {
            Type type = gEvent.finalType;
            if (type == attack)
            {
                // Handlers reached through SendMessage must not add to or remove from this
                // dispatcher's lists, since a List changed during foreach throws
                // InvalidOperationException.
                foreach (MonoBehaviour receiver in _attackReceiver)
                {
                    // With DontRequireReceiver, a subscriber that has no onAttack method is
                    // skipped instead of Unity logging an error.
                    receiver.SendMessage("onAttack", gEvent as ENEMY_ATTACK, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == incoming)
            {
                foreach (MonoBehaviour receiver in _incomingReceiver)
                {
                    receiver.SendMessage("onIncoming", gEvent as ENEMY_INCOMING, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (gEvent is ENEMY_SPAWNED)
            {
                foreach (MonoBehaviour receiver in _spawnedReceiver)
                {
                    receiver.SendMessage("onSpawned", gEvent as ENEMY_SPAWNED, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (gEvent is ENEMY_WILLDIE)
            {
                foreach (MonoBehaviour receiver in _willDieReceiver)
                {
                    receiver.SendMessage("onWillDie", gEvent as ENEMY_WILLDIE, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == killed)
            {
                foreach (MonoBehaviour receiver in _killedReceiver)
                {
                    receiver.SendMessage("onKilled", gEvent as ENEMY_KILLED, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == destroyed)
            {
                foreach (MonoBehaviour receiver in _destroyedReceiver)
                {
                    // Receivers must implement onEnemyDestroyed exactly; this message name does
                    // not follow the on-plus-kind pattern of the other branches.
                    receiver.SendMessage("onEnemyDestroyed", gEvent as ENEMY_DESTROYED, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == lastone)
            {
                foreach (MonoBehaviour receiver in _lastoneReceiver)
                {
                    receiver.SendMessage("onLastOne", gEvent as ENEMY_LASTONE, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == hit)
            {
                foreach (MonoBehaviour receiver in _hitReceiver)
                {
                    receiver.SendMessage("onHit", gEvent as ENEMY_HIT, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == overCharged)
            {
                foreach (MonoBehaviour receiver in _overChargedReceiver)
                {
                    receiver.SendMessage("onOverCharged", gEvent as ENEMY_OVERCHARGED, SendMessageOptions.DontRequireReceiver);
                }
            }
            else if (type == underCharged)
            {
                foreach (MonoBehaviour receiver in _underChargedReceiver)
                {
                    receiver.SendMessage("onUnderCharged", gEvent as ENEMY_UNDERCHARGED, SendMessageOptions.DontRequireReceiver);
                }
            }
        
        }

        /// <summary>
        /// Adds the subscriber to nine lists but not the spawned list, so spawned events need a
        /// separate subscribeSpawned call. Nothing checks for duplicates, so calling this twice, or
        /// after a single-kind subscribe, doubles delivery for those kinds.
        /// </summary>
        public void subscribeAll(MonoBehaviour subscriber)
        {
            _attackReceiver.Add(subscriber);
            _incomingReceiver.Add(subscriber);
            _willDieReceiver.Add(subscriber);
            _killedReceiver.Add(subscriber);
            _destroyedReceiver.Add(subscriber);
            _lastoneReceiver.Add(subscriber);
            _hitReceiver.Add(subscriber);
            _overChargedReceiver.Add(subscriber);
            _underChargedReceiver.Add(subscriber);
        }

        /// <summary>
        /// Also covers the spawned list. List.Remove takes out only the first match, so a
        /// subscriber added twice to a list is still in it once after one call. Removing a
        /// subscriber that is not in a list does nothing.
        /// </summary>
        public void unsubscribeAll(MonoBehaviour subscriber)
        {
            _attackReceiver.Remove(subscriber);
            _incomingReceiver.Remove(subscriber);
            _spawnedReceiver.Remove(subscriber);
            _willDieReceiver.Remove(subscriber);
            _killedReceiver.Remove(subscriber);
            _destroyedReceiver.Remove(subscriber);
            _lastoneReceiver.Remove(subscriber);
            _hitReceiver.Remove(subscriber);
            _overChargedReceiver.Remove(subscriber);
            _underChargedReceiver.Remove(subscriber);
        }

        /// <summary>
        /// Like every single-kind subscribe here, it appends without a Contains check.
        /// </summary>
        public void subscribeSpawned(MonoBehaviour subscriber)
        {
            _spawnedReceiver.Add(subscriber);
        }

        public void subscribeWillDie(MonoBehaviour subscriber)
        {
            _willDieReceiver.Add(subscriber);
        }

        public void subscribeAttack(MonoBehaviour subscriber)
        {
            _attackReceiver.Add(subscriber);
        }

        public void subscribeIncoming(MonoBehaviour subscriber)
        {
            _incomingReceiver.Add(subscriber);
        }

        /// <summary>
        /// This is the only per-kind removal; other kinds lose a subscriber only through
        /// unsubscribeAll or clear.
        /// </summary>
        public void unSubscribeKilled(MonoBehaviour subscriber)
        {
            _killedReceiver.Remove(subscriber);
        }
        public void subscribeKilled(MonoBehaviour subscriber)
        {
            _killedReceiver.Add(subscriber);
        }

        public void subscribeDestroyed(MonoBehaviour subscriber)
        {
            _destroyedReceiver.Add(subscriber);
        }

        public void subscribeLastOne(MonoBehaviour subscriber)
        {
            _lastoneReceiver.Add(subscriber);
        }

        public void subscribeHit(MonoBehaviour subscriber)
        {
            _hitReceiver.Add(subscriber);
        }

        public void subscribeOverCharged(MonoBehaviour subscriber)
        {
            _overChargedReceiver.Add(subscriber);
        }

        public void subscribeUnderCharged(MonoBehaviour subscriber)
        {
            _underChargedReceiver.Add(subscriber);
        }


        /// <summary>
        /// Empties all ten lists, so every subscriber must subscribe again to receive further enemy
        /// events.
        /// </summary>
        public void clear()
        {
            _attackReceiver.Clear();
            _incomingReceiver.Clear();
            _spawnedReceiver.Clear();
            _willDieReceiver.Clear();
            _killedReceiver.Clear();
            _destroyedReceiver.Clear();
            _lastoneReceiver.Clear();
            _hitReceiver.Clear();
            _overChargedReceiver.Clear();
            _underChargedReceiver.Clear();
        }
    }

    /// <summary>
    /// Base for enemy events. module routes the event here through EventDispatcher, finalType picks
    /// the receiver list, and type carries the enemy kind passed to each subclass constructor.
    /// </summary>
    public class ENEMY_Event : EventBase
    {
        /// <summary>
        /// This constructor leaves finalType null. Unless a subclass sets it, receiveEvent matches
        /// no finalType branch, and only the is tests for spawned and will-die can still match.
        /// </summary>
        public Type finalType;
        public enemy.EnemyType type;

        public ENEMY_Event(GameObject sender)
            :base(sender)
        {
            module = typeof(ENEMY_Event);
        }
    }

    /// <summary>
    /// The constructor does not set previousCharge or chargeAfterHit; they stay 0 unless the sender
    /// assigns them before dispatch.
    /// </summary>
    public class ENEMY_HIT : ENEMY_Event
    {
        public int previousCharge;
        public int chargeAfterHit;
        public weapons.WeaponType weaponType;

        public ENEMY_HIT(GameObject sender, enemy.EnemyType type, weapons.WeaponType weaponType)
            : base(sender)
        {
            this.weaponType = weaponType;
            this.type = type;
            finalType = typeof(ENEMY_HIT);
        }
    }

    public class ENEMY_INCOMING : ENEMY_Event
    {
        public ENEMY_INCOMING(GameObject sender, enemy.EnemyType type)
            :base(sender)
        {
            this.type = type;
            finalType = typeof(ENEMY_INCOMING);
        }
    }

    public class ENEMY_KILLED : ENEMY_Event
    {
        public ENEMY_KILLED(GameObject sender, enemy.EnemyType type)
            :base(sender)
        {
            this.type = type;
            finalType = typeof(ENEMY_KILLED);
        }
    }

    public class ENEMY_LASTONE : ENEMY_Event
    {
        public ENEMY_LASTONE(GameObject sender, enemy.EnemyType type)
            :base(sender)
        {
            this.type = type;
            finalType = typeof(ENEMY_LASTONE);
        }
    }

    public class ENEMY_OVERCHARGED : ENEMY_Event
    {
        public ENEMY_OVERCHARGED(GameObject sender, enemy.EnemyType type)
            :base(sender)
        {
            this.type = type;
            finalType = typeof(ENEMY_OVERCHARGED);
        }
    }

    public class ENEMY_SPAWNED : ENEMY_Event
    {
        /// <summary>
        /// lane is stored as given, with no range check.
        /// </summary>
        public int lane;

        public ENEMY_SPAWNED(GameObject sender, enemy.EnemyType type, int lane)
            :base(sender)
        {
            this.type = type;
            this.lane = lane;
            finalType = typeof(ENEMY_SPAWNED);
        }
    }

    public class ENEMY_UNDERCHARGED : ENEMY_Event
    {
        public ENEMY_UNDERCHARGED(GameObject sender, enemy.EnemyType type)
            :base(sender)
        {
            this.type = type;
            finalType = typeof(ENEMY_UNDERCHARGED);
        }
    }

    public class ENEMY_WILLDIE : ENEMY_Event
    {
        public ENEMY_WILLDIE(GameObject sender, enemy.EnemyType type)
            :base(sender)
        {
            this.type = type;
            finalType = typeof(ENEMY_WILLDIE);
        }
    }
}
