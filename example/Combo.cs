using UnityEngine;
using static Example.Build;

namespace Example
{
    /// <summary>
    /// The combo parts of a level: combo counter, helper drones, mortar and chain.
    /// </summary>
    public static class Combo
    {
        /// <summary>Builds the combo prefabs once at start.</summary>
        public static void BuildPrefabs()
        {
        }

        /// <summary>Adds the combo parts to a level scene under root; train is the Player.</summary>
        public static void Build(GameObject root, GameObject train)
        {
        }
    }
}
