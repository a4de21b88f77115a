/*
 * Moves the player from axis input and toggles possession of a nearby item, which the item
 * registers through canPossess and possessedItemRef. While the player possesses an item, it is
 * hidden and frozen, with its collider off.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Instance;

    public float speed = 5f;
    Rigidbody2D rb;
    SpriteRenderer sr;

    public bool canPossess;
    public bool hasPossessed;
    public Interactables possessedItemRef;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    void Update()
    {
        float horizontal = Input.GetAxis("Horizontal");
        float vertical = Input.GetAxis("Vertical");

        // Normalizing keeps diagonal movement at the same speed as straight movement.
        Vector2 direction = new Vector2(horizontal, vertical).normalized;

        if (!hasPossessed)
        {
            rb.velocity = direction * speed;
        }

        if (Input.GetButtonDown("Possess"))
        {
            TogglePossess();
        }
    }

    private void TogglePossess()
    {
        Debug.LogWarning("Pressed E");
        if (hasPossessed)
        {
            // isPossessed is cleared before the collider comes back on at the item's position.
            // This lets the item register the player again through its enter handler.
            possessedItemRef.isPossessed = false;
            hasPossessed = false;
            transform.position = possessedItemRef.transform.position;
            sr.enabled = true;
            possessedItemRef = null;
            GetComponent<Collider2D>().enabled = true;

            Debug.LogWarning("Unpossessed...");
        }
        else if (canPossess && possessedItemRef)
        {
            // isPossessed is set before the collider is switched off. The item's exit handler only
            // acts when the item is unpossessed, so possessedItemRef stays set.
            possessedItemRef.isPossessed = true;
            hasPossessed = true;
            sr.enabled = false;
            rb.velocity = Vector3.zero;
            GetComponent<Collider2D>().enabled = false;

            Debug.LogWarning("Possessed = " + possessedItemRef.gameObject.name);
        }
    }
}
