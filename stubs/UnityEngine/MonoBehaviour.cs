// Plain stand-in for the Unity engine: MonoBehaviour with Invoke and coroutines in scaled time.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal bool done;
        internal float waitUntil;
        internal int lastStep;
        internal Coroutine waitingFor;
    }

    /// <summary>
    /// Has no members here, while Unity's AsyncOperation reports isDone, progress and priority.
    /// </summary>
    public class AsyncOperation : YieldInstruction { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            EngineHost.AddInvoke(this, methodName, time);
        }

        public void CancelInvoke()
        {
            EngineHost.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineHost.CancelInvokes(this, methodName);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineHost.IsInvoking(this, methodName);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineHost.StartCoroutine(this, routine);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo m = EngineHost.FindMethod(GetType(), methodName, value, value != null);
            if (m == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return StartCoroutine(EngineHost.Invoke(m, this, value) as IEnumerator);
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineHost.StopCoroutine(this, routine);
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) routine.done = true;
        }

        internal override void EngineAwake() { EngineHost.Call(this, "Awake"); }
        internal override void EngineEnable() { EngineHost.Call(this, "OnEnable"); }
        internal override void EngineDisable() { EngineHost.Call(this, "OnDisable"); }
        internal override void EngineDestroy() { EngineHost.Call(this, "OnDestroy"); }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            Cloner.CopySerializedFields(source, this, typeof(MonoBehaviour), remap);
            SetEnabledSilently(((Behaviour)source).enabled);
        }
    }
}
