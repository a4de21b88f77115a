/*
 * A possessable torch that stalls the thief. Each toggle flips the light sprite and sets the
 * Thief's speed to zero for one second. From the fifth toggle on, the stall lasts three seconds
 * and the torch is thrown free as a physics body.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Torch : Interactables
{
    [SerializeField] SpriteRenderer lightSR;
    bool isOn = true;
    private static float tempThiefSpeed;
    private int toggleCounter = 0;
    private IEnumerator thiefStall;

    protected override void OnInteract()
    {
        Debug.LogWarning("Toggle Torch!!!");
        
        isOn = !isOn;
        lightSR.enabled = isOn;
        toggleCounter++;

        if (toggleCounter >= 5)
        {
            // The running stall is stopped first. If it was still waiting, speed is zero, so the
            // new stall keeps the saved speed and restores it after three seconds.
            StopCoroutine(thiefStall);
            thiefStall = changeThiefSpeed(3f);
            StartCoroutine(thiefStall);
            transform.parent = null;
            GetComponent<Collider2D>().isTrigger = false;
            var rb = GetComponent<Rigidbody2D>();
            if (!rb)
            {
                rb = gameObject.AddComponent<Rigidbody2D>();
            }
            // The torch is detached and made solid, then pushed by (50, 500) with gravity 1, so it
            // is thrown up and falls.
            rb.AddForce(new Vector2(50f, 500));
            rb.gravityScale = 1f;
        }
        else
        {
            thiefStall = changeThiefSpeed(1f);
            StartCoroutine(thiefStall);
        }
    }

    IEnumerator changeThiefSpeed(float delay = 0.2f)
    {
        // A zero speed means a stall is running, so the saved speed, shared by every torch, is kept
        // instead of overwritten.
        if (Thief.Instance.speed != 0)
        {
            tempThiefSpeed = Thief.Instance.speed;
        }
        Thief.Instance.speed = 0f;
        yield return new WaitForSeconds(delay);
        Thief.Instance.speed = tempThiefSpeed;
    }
}
