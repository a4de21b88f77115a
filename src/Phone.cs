using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Phone : Interactables
{
    private bool AIPickupCall;
    private float tempThiefSpeed;

    /// <summary>
    /// Sends the AI to waypoint 5 at double speed; the flag blocks a second call until the AI
    /// arrives.
    /// </summary>
    protected override void OnInteract()
    {
        if (!AIPickupCall)
        {
            NewAI.Instance.goalWaypoint = 5;
            // Speed is saved only when nonzero, so a call during a pause keeps the last real
            // speed, or the thief's own speed if none was saved yet.
            if (NewAI.Instance.moveSpeed != 0)
            {
                tempThiefSpeed = NewAI.Instance.moveSpeed;
            }
            else if (tempThiefSpeed == 0)
            {
                tempThiefSpeed = NewAI.Instance.actualSpeed;
            }
            NewAI.Instance.moveSpeed *= 2f;

            AIPickupCall = true;
        }
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        base.OnTriggerEnter2D(collision);
        // On arrival the AI stands still for 5 s, then gets the saved speed back, undoing the
        // doubling.
        if (collision.CompareTag("AI") && AIPickupCall)
        {
            StartCoroutine(changeThiefSpeed(5f));
            AIPickupCall = false;
        }
    }

    /// <summary>
    /// Restores tempThiefSpeed, not the speed before the pause.
    /// </summary>
    IEnumerator changeThiefSpeed(float delay = 0.2f)
    {
        NewAI.Instance.moveSpeed = 0f;
        yield return new WaitForSeconds(delay);
        NewAI.Instance.moveSpeed = tempThiefSpeed;
    }
}
