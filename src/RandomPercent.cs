/*
 * A plain class, not a component, exposing one static parameterless method, Roll.
 */
using UnityEngine;

public class RandomPercent
{
    public static void Roll()
    {
    }
}
