using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Each toggle stalls the Thief; the fifth and later toggles also detach and drop the torch.
/// </summary>
public class Torch : Interactables
{
    [SerializeField] SpriteRenderer lightSR;
    bool isOn = true;
    private float tempThiefSpeed;
    private int toggleCounter = 0;

    protected override void OnInteract()
    {
        Debug.LogWarning("Toggle Torch!!!");
        
        isOn = !isOn;
        lightSR.enabled = isOn;
        toggleCounter++;

        // From the fifth toggle on, the torch becomes a solid physics body thrown up and slightly
        // right.
        if (toggleCounter >= 5)
        {
            StopCoroutine(changeThiefSpeed(0.2f));
            StartCoroutine(changeThiefSpeed(3f));
            transform.parent = null;
            GetComponent<Collider2D>().isTrigger = false;
            var tempRb = gameObject.AddComponent<Rigidbody2D>();
            tempRb.AddForce(new Vector2(50f, 500));
            tempRb.gravityScale = 1f;
        }
        else
        {
            StartCoroutine(changeThiefSpeed(1f));
        }
    }

    IEnumerator changeThiefSpeed(float delay = 0.2f)
    {
        // A zero speed means a stall is running, so the saved speed is kept instead of
        // overwritten.
        if (Thief.Instance.speed != 0)
        {
            tempThiefSpeed = Thief.Instance.speed;
        }
        Thief.Instance.speed = 0f;
        yield return new WaitForSeconds(delay);
        Thief.Instance.speed = tempThiefSpeed;
    }
}
