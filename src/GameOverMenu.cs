/*
 * Button handlers for the game-over screen: restart loads scene build index 1, and quit exits the
 * application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameOverMenu : MonoBehaviour
{
    public void OnClick_Restart()
    {
        SceneManager.LoadScene(1);
    }

    public void OnClick_Quit()
    {
        Application.Quit();
    }
}
