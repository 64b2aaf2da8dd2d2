// Stand-in for GlimGames' phone gift plugin: Activate opens nothing; Collect plays the user collecting a gift.
using System;
using UnityEngine;

namespace GlimGames
{
    public static class Phone
    {
        public static event Action<int, int> OnCollected;
        public static int activations;

        public static void Activate()
        {
            activations++;
            Debug.Log("Phone activated");
        }

        /// <summary>The user collects a gift of a category (-1 coins, -4 gems) and amount.</summary>
        public static void Collect(int categoryIndex, int item) { OnCollected?.Invoke(categoryIndex, item); }

        internal static void Reset()
        {
            OnCollected = null;
            activations = 0;
        }
    }
}
