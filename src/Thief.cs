using UnityEngine;

public class Thief : MonoBehaviour
{
    public static Thief Instance;
    public float speed = 5f;
    public Vector2 Direction;
    Rigidbody2D rb;
    SpriteRenderer sr;
    void Awake()
    {
        Instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        sr = GetComponent<SpriteRenderer>();
    }

    // Update is called once per frame
    void Update()
    {
        rb.velocity = Direction * speed; 
        
        // Zero x keeps the last facing.
        if(Direction.x!=0)
        {
            // X scale takes Direction.x itself, flipping the sprite; a value of 0.5 would also
            // halve its width.
            transform.localScale = new Vector3(Direction.x, transform.localScale.y, transform.localScale.z);
        }
    }
}
