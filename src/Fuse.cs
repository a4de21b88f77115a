/*
 * A possessable light that flickers out when an object named "fire" touches it. Each frame, Update
 * copies isOn onto the light object. The coroutine sets isOn through a series of timed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Fuse : Interactables
{
    [SerializeField] GameObject lightObj;
    private bool isOn = true;
    protected override void Update()
    {
        base.Update();
        lightObj.SetActive(isOn);
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        base.OnTriggerEnter2D(collision);
        if (collision.gameObject.name == "fire")
        {
            StartCoroutine(StartFlicker());
            // Turning off the collider means the flicker can only happen once.
            GetComponent<Collider2D>().enabled = false;
        }
    }

    /// <summary>
    /// The light goes off 0.1 s, on 0.3, off 0.1, on 0.2, off 0.1, then on 0.5, and then stays off.
    /// The whole sequence takes 1.3 s.
    /// </summary>
    IEnumerator StartFlicker()
    {
        isOn = false;
        yield return new WaitForSeconds(0.1f);
        isOn = true;
        yield return new WaitForSeconds(0.3f);
        isOn = false;
        yield return new WaitForSeconds(0.1f);
        isOn = true;
        yield return new WaitForSeconds(0.2f);
        isOn = false;
        yield return new WaitForSeconds(0.1f);
        isOn = true;
        yield return new WaitForSeconds(0.5f);
        isOn = false;
    }
}
