using System;
using System.Collections.Generic;
using System.Linq;
using OBTAVEL;

namespace Assets._Scripts.All
{
    /// <summary>
    /// Small helpers of the match: a call after a delay in game time (dropped with the scene), and a
    /// random element of a sequence.
    /// </summary>
    public static class Feature
    {
        public static void Invoke(float delay, Action action)
        {
            DelayedCallHandler.DelayedCallScaled(action, delay, false);
        }

        public static T Some<T>(this IEnumerable<T> items)
        {
            var list = items.ToList();
            return list[UnityEngine.Random.Range(0, list.Count)];
        }
    }
}
