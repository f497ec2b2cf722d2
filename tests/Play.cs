using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>Drives the example program the way its commands do.</summary>
    public static class Play
    {
        public static void Start()
        {
            EngineHost.LogSink = null;
            Game.Start();
        }

        public static void Run(params string[] lines)
        {
            foreach (string line in lines) Assert.True(Game.Run(line), line);
        }

        public static GameObject Find(string name)
        {
            return EngineHost.FindByName(name);
        }

        public static T Find<T>(string name) where T : Component
        {
            GameObject g = Find(name);
            Assert.True(g != null, name + " not found");
            return g.GetComponent<T>();
        }

        public static T Camera<T>() where T : Component
        {
            return UnityEngine.Camera.main.GetComponent<T>();
        }
    }
}
