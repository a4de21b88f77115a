/*
 * A possessable tap that floods the room and lures the thief. Turning it on raises the water,
 * sends the thief to waypoint 0 and triples its speed. When the AI reaches the tap, the water
 * drains and the speed is divided by 3. The tap can only be turned on again after the water has
 * fully drained.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterTap : Interactables
{
    [SerializeField] GameObject water;
    public Vector2 waterHeightRange;
    bool isOn = false;
    bool canTurnOn = true;

    void Start()
    {
        // The lower bound comes from the water's starting height. The upper bound y is set in the
        // inspector.
        waterHeightRange.x = water.transform.position.y;
    }

    protected override void OnTriggerEnter2D(Collider2D collision)
    {
        base.OnTriggerEnter2D(collision);

        if (collision.CompareTag("AI") && isOn)
        {
            isOn = false;
            StopCoroutine(WaterFlow());
            StartCoroutine(WaterDrain());

            NewAI.Instance.moveSpeed /= 3;
        }
    }

    protected override void OnInteract()
    {
        if (!isOn && canTurnOn)
        {
            Debug.LogWarning("Started Water Tap...");
            isOn = true;
            canTurnOn = false;
            StartCoroutine(WaterFlow());

            NewAI.Instance.goalWaypoint = 0;
            NewAI.Instance.moveSpeed *= 3;
        }
    }

    IEnumerator WaterFlow()
    {
        // The water rises 0.01 every 0.2 s, and the coroutine restarts itself while the tap is on
        // and the water is below the top. A rise of 0.5 takes 50 steps, about 10 s.
        water.transform.localPosition = new Vector2(water.transform.localPosition.x, water.transform.localPosition.y + 0.01f);
        yield return new WaitForSeconds(0.2f);
        if (water.transform.localPosition.y >= waterHeightRange.y)
        {
            StopCoroutine(WaterFlow());
        }
        else if (isOn)
        {
            StopCoroutine(WaterDrain());
            StartCoroutine(WaterFlow());
        }
    }

    IEnumerator WaterDrain()
    {
        // The water falls 0.07 every 0.1 s, so a drop of 0.5 takes about 8 steps, under a second.
        water.transform.localPosition = new Vector2(water.transform.localPosition.x, water.transform.localPosition.y - 0.07f);
        yield return new WaitForSeconds(0.1f);
        if (water.transform.localPosition.y <= waterHeightRange.x)
        {
            canTurnOn = true;
            StopCoroutine(WaterFlow());
        }
        else if (!isOn)
        { 
            StopCoroutine(WaterFlow());
            StartCoroutine(WaterDrain());
        }
    }
}
