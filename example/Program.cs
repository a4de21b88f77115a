using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The engine host: registers the level as scene 1, loads it and plays it on commands typed one a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Engine.Scenes[1] = Level.Build;
        SceneManager.LoadScene(1);
        string line;
        while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            if (!Run(words))
            {
                Console.WriteLine("Unknown command: " + line + " (axis <name> <value>, press <button>, wait <seconds>, click Restart|Quit, show)");
            }
        }
    }

    static bool Run(string[] words)
    {
        float number = 0;
        if ((words[0] == "axis" || words[0] == "wait") && !float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out number))
        {
            return false;
        }
        switch (words[0])
        {
            case "axis" when words.Length == 3 && (words[1] == "Horizontal" || words[1] == "Vertical"):
                Input.SetAxis(words[1], number);
                return true;
            case "press" when words.Length == 2 && (words[1] == "Possess" || words[1] == "Interact"):
                Input.Press(words[1]);
                Engine.Frame();
                return true;
            case "wait" when words.Length == 2 && number >= 0:
                Engine.Run(number);
                return true;
            case "click" when words.Length == 2 && (words[1] == "Restart" || words[1] == "Quit"):
                GameOverMenu menu = Engine.Objects.Find(o => o.activeInHierarchy && o.GetComponent<GameOverMenu>())?.GetComponent<GameOverMenu>();
                if (menu == null)
                {
                    Console.WriteLine("The game-over menu is not shown.");
                }
                else if (words[1] == "Restart")
                {
                    menu.OnClick_Restart();
                }
                else
                {
                    menu.OnClick_Quit();
                }
                return true;
            case "show" when words.Length == 1:
                foreach (GameObject gameObject in Engine.Objects)
                {
                    SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
                    Vector3 position = gameObject.transform.position;
                    Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} at ({1:0.00}, {2:0.00}) {3}{4}", gameObject.name, position.x, position.y,
                        gameObject.activeInHierarchy ? "active" : "inactive", sprite == null ? "" : sprite.enabled ? ", sprite shown" : ", sprite hidden"));
                }
                return true;
        }
        return false;
    }
}
