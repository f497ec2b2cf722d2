/*
 * Base for all events: it holds the sender, a UTC creation timestamp, and module, the routing tag
 * that each category subclass sets.
 */
using System;
using UnityEngine;
namespace syvefen
{
    public class EventBase : IEvent
    {
        public DateTime timeStamp;
        public Type module;
        public GameObject sender;

        public EventBase(GameObject sender)
        {
            this.sender = sender;
            this.timeStamp = DateTime.UtcNow;
        }
    }
}
