/*
 * Base class for objects the player can possess. Its trigger enter and exit handlers register this
 * item on the Player or clear it. While the item is possessed, each Interact press calls the
 * overridable OnInteract.
 */
using UnityEngine;

public class Interactables : MonoBehaviour
{
    public bool isPossessed;

    protected virtual void Update()
    {
        if (isPossessed && Input.GetButtonDown("Interact"))
        {
            OnInteract();
        }
    }

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        // Only an unpossessed item registers, so a possessed item's reference is not replaced
        // here. The tagged object must have a Player component.
        if (!isPossessed && collision.CompareTag("Player"))
        {
            Player player = collision.GetComponent<Player>();
            player.canPossess = true;
            player.possessedItemRef = this;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (!isPossessed && collision.CompareTag("Player"))
        {
            Player player = collision.GetComponent<Player>();
            player.canPossess = false;
            player.possessedItemRef = null;
        }
    }

    protected virtual void OnInteract()
    {
        Debug.LogWarning(name + " - Ability Using");
    }
}
