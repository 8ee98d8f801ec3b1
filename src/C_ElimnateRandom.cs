/*
 * Picks a random element of sample that differs from current_obj.
 */
using System.Collections.Generic;
using UnityEngine;


public class C_ElimnateRandom<T>
{
    public static T f_EliminatingRandom(T current_obj, List<T> sample)
    {
        T pick = current_obj;
        if (pick == null)
        {
            return sample[Random.Range(0, sample.Count)];
        }
        // sample must hold an element unequal to current_obj, or this loops forever; for example,
        // current 3 with {3, 5} redraws until it gets 5.
        while (current_obj.Equals(pick))
        {
            pick = sample[Random.Range(0, sample.Count)];
        }
        return pick;
    }
}
