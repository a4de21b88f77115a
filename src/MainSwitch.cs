/*
 * Ends the game when an object named "water" enters: every light in allLights is switched off and
 * the game-over menu is shown.
 */
using UnityEngine;

public class MainSwitch : MonoBehaviour
{
    [SerializeField] GameObject[] allLights;
    [SerializeField] GameObject GameOverMenu;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.name == "water")
        {
            foreach (var light in allLights)
            {
                light.SetActive(false);
            }

            GameOverMenu.SetActive(true);
        }
    }
}
