/*
 * A possessable item whose interaction only logs a warning message.
 */
using UnityEngine;

public class Ball : Interactables
{
    protected override void OnInteract()
    {
        Debug.LogWarning("This is A Torch Item!!!");
    }
}
