// Plain stand-in for the Unity engine: an Animator that keeps its parameters and, when the host gives
// it a clip table in place of the controller asset, plays states and sends their animation events.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string layer;
        internal string state;

        public int fullPathHash { get { return Animator.StringToHash(layer + "." + state); } }

        public bool IsName(string name)
        {
            return name == state || name == layer + "." + state;
        }
    }

    /// <summary>
    /// Host: states (name, length, next state), which parameter enters which state, and animation
    /// events (time, method, argument). The first state is the default one.
    /// </summary>
    public sealed class AnimationTable
    {
        internal sealed class StateDef
        {
            public string name;
            public float length;
            public string next;
            public readonly List<(float time, string method, object argument)> events = new List<(float, string, object)>();
        }

        internal sealed class TransitionDef
        {
            public int parameter;
            public int? value;
            public string target;
        }

        public string layer = "Base Layer";
        internal readonly List<StateDef> states = new List<StateDef>();
        internal readonly List<TransitionDef> transitions = new List<TransitionDef>();

        /// <summary>A state of length seconds that goes on to next when it ends (next = name loops; null holds).</summary>
        public AnimationTable State(string name, float length, string next = null)
        {
            states.Add(new StateDef { name = name, length = length, next = next });
            return this;
        }

        public AnimationTable Event(string state, float time, string method, object argument = null)
        {
            Find(state).events.Add((time, method, argument));
            return this;
        }

        /// <summary>A set trigger, or a bool set true, enters state.</summary>
        public AnimationTable On(string parameter, string state)
        {
            transitions.Add(new TransitionDef { parameter = Animator.StringToHash(parameter), target = state });
            return this;
        }

        /// <summary>An int parameter equal to value enters state.</summary>
        public AnimationTable On(string parameter, int value, string state)
        {
            transitions.Add(new TransitionDef { parameter = Animator.StringToHash(parameter), value = value, target = state });
            return this;
        }

        internal StateDef Find(string name)
        {
            return states.Find(s => s.name == name);
        }
    }

    public sealed class Animator : Behaviour
    {
        /// <summary>Host: the clip table standing in for the controller asset.</summary>
        public AnimationTable controller;
        public float speed = 1f;

        private readonly Dictionary<int, bool> bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> ints = new Dictionary<int, int>();
        private readonly HashSet<int> triggers = new HashSet<int>();
        private AnimationTable.StateDef state;
        private float stateTime;
        private bool entered;

        /// <summary>Host: the name of the playing state, or null.</summary>
        public string stateName { get { return state == null ? null : state.name; } }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFF;
            foreach (byte b in Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
            }
            return (int)~crc;
        }

        public void SetTrigger(string name) { SetTrigger(StringToHash(name)); }
        public void SetTrigger(int id) { triggers.Add(id); }
        public void ResetTrigger(string name) { ResetTrigger(StringToHash(name)); }
        public void ResetTrigger(int id) { triggers.Remove(id); }
        public void SetBool(string name, bool value) { SetBool(StringToHash(name), value); }
        public void SetBool(int id, bool value) { bools[id] = value; }
        public void SetInteger(string name, int value) { SetInteger(StringToHash(name), value); }
        public void SetInteger(int id, int value) { ints[id] = value; }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            if (controller == null) return;
            Enter(controller.Find(stateName));
            // The layer argument is ignored, and the state is looked up in the one table, unlike
            // Unity, where the layer chooses which layer plays it.
            if (state != null && !float.IsInfinity(normalizedTime) && normalizedTime > 0) stateTime = normalizedTime * state.length;
        }

        public void Play(string stateName)
        {
            Play(stateName, -1, float.NegativeInfinity);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // layerIndex is ignored, so every index reports the single table's layer and state,
            // unlike Unity, which reports the given layer.
            return new AnimatorStateInfo { layer = controller == null ? "Base Layer" : controller.layer, state = stateName ?? "" };
        }

        private void Enter(AnimationTable.StateDef next)
        {
            if (next == null) return;
            state = next;
            stateTime = 0;
            entered = true;
        }

        /// <summary>Re-enabling restarts the default state, as Unity rebinds the animator.</summary>
        internal override void EngineEnable()
        {
            state = null;
            if (controller != null && controller.states.Count > 0) Enter(controller.states[0]);
        }

        internal void Tick(float dt)
        {
            if (controller == null) return;
            foreach (AnimationTable.TransitionDef t in controller.transitions)
            {
                bool elsewhere = state == null || state.name != t.target;
                bool fire;
                if (t.value.HasValue) fire = ints.TryGetValue(t.parameter, out int v) && v == t.value.Value && elsewhere;
                else if (triggers.Remove(t.parameter)) fire = true;
                else fire = bools.TryGetValue(t.parameter, out bool b) && b && elsewhere;
                if (fire) Enter(controller.Find(t.target));
            }
            if (state == null) return;
            AnimationTable.StateDef playing = state;
            float before = stateTime;
            stateTime += dt * speed;
            foreach ((float time, string method, object argument) e in playing.events.ToArray())
            {
                bool due = e.time > before && e.time <= stateTime || entered && e.time <= 0;
                if (!due || destroyed || !gameObject.activeInHierarchy) continue;
                gameObject.SendMessage(e.method, e.argument, SendMessageOptions.RequireReceiver);
            }
            entered = false;
            if (state == playing && playing.length > 0 && stateTime >= playing.length && playing.next != null)
            {
                Enter(controller.Find(playing.next));
            }
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            Animator a = (Animator)source;
            controller = a.controller;
            speed = a.speed;
            SetEnabledSilently(a.enabled);
        }
    }
}
