/*
 * Moves the thief back and forth along a chain of waypoints, and turns it toward a goal waypoint
 * that other scripts can set. It drives the animator through bools where only one is true at a
 * time. Start holds the thief still for three seconds, then restores the speed it recorded. Other
 * scripts change moveSpeed directly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public enum ThiefAnimState { back, front, walk, angry, confused}

public class NewAI : MonoBehaviour
{
    public static NewAI Instance;

    public float moveSpeed = 5f;
    public Transform[] waypoints;
    public float acceptanceRadius = 0.5f;
    private bool movingForward = true;
    [HideInInspector] public int currentWaypointIndex = 0;
    /// <summary>
    /// A value of -1 means no goal. Any other index turns the thief toward it at the next waypoint
    /// it reaches.
    /// </summary>
    public int goalWaypoint = -1;
    [HideInInspector] public float actualSpeed;
    Animator animator;
    /// <summary>
    /// These names must match the ThiefAnimState members, because SetAnim compares them with
    /// newState.ToString().
    /// </summary>
    string[] allAnims = new string[] { "back", "front", "walk", "angry", "confused" };
    public ThiefAnimState currentAnimState;

    private void Awake()
    {
        Instance = this;
        animator = transform.GetChild(0).GetComponent<Animator>();
    }

    private void Start()
    {
        actualSpeed = moveSpeed;
        StartCoroutine(WaitAtStart(3f));
    }

    private void Update()
    {
        if (waypoints.Length == 0)
        {
            Debug.LogWarning("No waypoints assigned.");
            return;
        }

        if (moveSpeed != 0)
        {
            SetAnim(ThiefAnimState.walk);
        }

        MoveTowardsWaypoint();

        int dirX = movingForward ? 1 : -1;
        // This sets the x scale to exactly 1 or -1, which replaces any other x scale.
        transform.localScale = new Vector3(dirX, transform.localScale.y, transform.localScale.z);
    }

    private void MoveTowardsWaypoint()
    {
        Transform targetWaypoint = waypoints[currentWaypointIndex];
        float step = moveSpeed * Time.deltaTime;

        transform.position = Vector2.MoveTowards(transform.position,
                                                 targetWaypoint.position,
                                                 step);

        if (Vector2.Distance(transform.position, targetWaypoint.position) < acceptanceRadius)
        {
            // The goal only changes direction when a waypoint is reached. Once the goal itself is
            // reached, it is cleared and the thief keeps going in its current direction.
            if (goalWaypoint >= 0)
            {
                if (goalWaypoint > currentWaypointIndex)
                {
                    movingForward = true;
                }
                else if (goalWaypoint < currentWaypointIndex)
                {
                    movingForward = false;
                }
                else if (goalWaypoint == currentWaypointIndex)
                {
                    goalWaypoint = -1;
                }
            }
            
            if (movingForward)
            {
                currentWaypointIndex++;
                // The path bounces at each end. With 4 waypoints, moving forward past index 3
                // gives 4, which becomes 2 heading back. Moving back past 0 gives -1, which
                // becomes 1. This needs at least two waypoints.
                if (currentWaypointIndex >= waypoints.Length)
                {
                    currentWaypointIndex = waypoints.Length - 2;
                    movingForward = false;
                }
            }
            else
            {
                currentWaypointIndex--;
                if (currentWaypointIndex < 0)
                {
                    currentWaypointIndex = 1;
                    movingForward = true;
                }
            }
        }
    }

    public void SetAnim(ThiefAnimState newState)
    {
        // Repeat calls are skipped. currentAnimState starts as back, so a first SetAnim(back) sets
        // no bools.
        if (newState == currentAnimState) return;

        foreach (var anim in allAnims)
        {
            if (anim == newState.ToString())
            {
                animator.SetBool(anim, true);
                currentAnimState = newState;
            }
            else
            {
                animator.SetBool(anim, false);
            }
        }
    }

    IEnumerator WaitAtStart(float delay = 2f)
    {
        moveSpeed = 0;
        SetAnim(ThiefAnimState.front);
        yield return new WaitForSeconds(delay);
        moveSpeed = actualSpeed;
        SetAnim(ThiefAnimState.walk);
    }
}
