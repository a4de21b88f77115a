/*
 * Any AI-tagged collider that enters gets its Thief Direction set to newDirection.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
    public Vector2 newDirection;
    
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("AI"))
        {
            collision.GetComponent<Thief>().Direction = newDirection;
        }
    }
}
