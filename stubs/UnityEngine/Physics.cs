// Plain stand-in for the Unity engine: 2D box colliders with trigger and collision messages.
// After each frame's Updates, overlapping enabled colliders on active objects get OnTriggerEnter2D,
// OnTriggerStay2D and OnTriggerExit2D (or OnCollisionEnter2D when neither is a trigger), no
// Rigidbody2D needed. OnMouseOver goes to colliders under the mouse.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>A collider joins the physics on the frame after it was enabled, once Start has run.</summary>
        internal int readyFrame;

        internal override void EngineEnable()
        {
            readyFrame = Time.frameCount;
        }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            isTrigger = ((Collider2D)source).isTrigger;
            SetEnabledSilently(((Behaviour)source).enabled);
        }
    }

    public sealed class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        public Vector2 offset = Vector2.zero;

        /// <summary>position + offset, size, both scaled by the lossy scale.</summary>
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                Vector3 c = transform.position + new Vector3(offset.x * s.x, offset.y * s.y, 0);
                return new Bounds(c, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), 0));
            }
        }

        internal override void CopyFrom(Component source, Func<object, object> remap)
        {
            base.CopyFrom(source, remap);
            size = ((BoxCollider2D)source).size;
            offset = ((BoxCollider2D)source).offset;
        }
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    internal static class Physics2D
    {
        private sealed class PairComparer : IEqualityComparer<(Collider2D, Collider2D)>
        {
            public bool Equals((Collider2D, Collider2D) x, (Collider2D, Collider2D) y)
            {
                return ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2);
            }

            public int GetHashCode((Collider2D, Collider2D) p)
            {
                return p.Item1.GetHashCode() * 31 + p.Item2.GetHashCode();
            }
        }

        private static HashSet<(Collider2D, Collider2D)> contacts = NewSet();

        private static HashSet<(Collider2D, Collider2D)> NewSet()
        {
            return new HashSet<(Collider2D, Collider2D)>(new PairComparer());
        }

        internal static void Reset()
        {
            contacts.Clear();
        }

        internal static void Simulate()
        {
            List<Collider2D> live = new List<Collider2D>();
            EngineHost.ForEachComponent<Collider2D>(c => c.enableCalled && c.readyFrame < Time.frameCount, c => live.Add(c));
            HashSet<(Collider2D, Collider2D)> now = NewSet();
            for (int i = 0; i < live.Count; i++)
            {
                Bounds a = live[i].bounds;
                for (int j = i + 1; j < live.Count; j++)
                {
                    if (live[i].go == live[j].go || !a.Overlaps2D(live[j].bounds)) continue;
                    now.Add((live[i], live[j]));
                }
            }
            foreach ((Collider2D a, Collider2D b) in now)
            {
                bool stay = contacts.Contains((a, b));
                if (a.isTrigger || b.isTrigger)
                {
                    string message = stay ? "OnTriggerStay2D" : "OnTriggerEnter2D";
                    Send(a, message, b);
                    Send(b, message, a);
                }
                else if (!stay)
                {
                    Send(a, "OnCollisionEnter2D", new Collision2D { collider = b });
                    Send(b, "OnCollisionEnter2D", new Collision2D { collider = a });
                }
            }
            foreach ((Collider2D a, Collider2D b) in contacts)
            {
                if (now.Contains((a, b)) || a.destroyed || b.destroyed || !(a.isTrigger || b.isTrigger)) continue;
                Send(a, "OnTriggerExit2D", b);
                Send(b, "OnTriggerExit2D", a);
            }
            contacts = now;
            MouseOver(live);
        }

        private static void Send(Collider2D to, string message, object other)
        {
            if (to.destroyed || to.go.destroyed) return;
            to.go.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
        }

        private static void MouseOver(List<Collider2D> live)
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Vector3 p = cam.ScreenToWorldPoint(Input.mousePosition);
            foreach (Collider2D c in live)
            {
                // Every live collider containing the point gets OnMouseOver, in no set order,
                // while Unity sends it only to the collider its camera ray hits first;
                // OnMouseEnter, OnMouseExit and OnMouseDown never come here.
                if (!c.destroyed && c.bounds.Contains2D(p)) Send(c, "OnMouseOver", null);
            }
        }
    }
}
