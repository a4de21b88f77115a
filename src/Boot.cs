/*
 * Moves the possessed object from horizontal input on each physics step: as a ball it is pushed
 * continuously, otherwise it hops only from rest. Each hop starts a timed coroutine that can reset
 * the AI's goal waypoint and re-enable the floor switch collider.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boot : Interactables
{
    public bool isBall;
    public float speed = 50f;
    public float verticalForce = 200f;

    Rigidbody2D rb;

    bool isBootMoving;

    void Awake()
    {
        rb = GetComponent<Rigidbody2D>();
    }
    void FixedUpdate()
    {
        if(isPossessed == true)
        {
            if(isBall == true)
            {
                float x = Input.GetAxis("Horizontal");
                rb.AddForce(new Vector2(speed * x, 0f));
            }
            else
            {
                float x = Input.GetAxis("Horizontal");
                if(x!=0)
                {
                    // Velocity must be exactly zero, so a new hop cannot start mid-air or while
                    // sliding.
                    if(rb.velocity.sqrMagnitude ==0)
                    {
                        StartCoroutine(BootMoving(3)); 
                        rb.AddForce(new Vector2(speed * x, verticalForce));
                    }
                }
            }
        }
    }


    IEnumerator BootMoving(float delay)
    {
        isBootMoving = true;
        // The reset happens only while the AI is at waypoint index 2 or lower.
        if(NewAI.Instance.currentWaypointIndex <= 2)
        {
            NewAI.Instance.goalWaypoint = 0;
            FloorLidSwitch.Instance.gameObject.GetComponent<Collider2D>().enabled = true; //switch is back on
        }
        yield return new WaitForSeconds(delay);
        isBootMoving = false;
    }


}
