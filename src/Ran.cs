/*
 * Picks a random array element; Random.Range's int upper bound is exclusive.
 */
using UnityEngine;

public static class Ran<T>
{
    public static T Choose(T[] options)
    {
        return options[Random.Range(0, options.Length)];
    }
}
