/*
 * Opens a floor lid once: when an AI-tagged collider enters, it hides the lid and turns off its
 * own collider.
 */
using UnityEngine;

public class FloorLidSwitch : MonoBehaviour
{
    public static FloorLidSwitch Instance;

    [SerializeField] GameObject floorLidObj;

    private void Awake()
    {
        Instance = this;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("AI"))
        {
            floorLidObj.SetActive(false);
            GetComponent<Collider2D>().enabled = false;
        }
    }
}
