/*
 * Drives the game from standard input, one command per line. Main builds the main menu, then hands
 * each line to Run until input ends or Engine.quit is set. Run changes Input or runs Engine.Frame,
 * or prints the loaded scene and its active objects.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the game from typed commands, one a line, until their end or until the game quits.
public static class Program
{
    public static void Main()
    {
        // Invariant culture makes float.Parse read "0.5" and ToString write points on any machine
        // locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        SceneManager.LoadScene("MainMenu");
        // LoadScene only marks the scene, and this frame's end builds it, so the first command
        // already finds its objects.
        Engine.Frame();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "mouse":
                // Missing or non-numeric coordinates throw here.
                Input.mousePosition = new Vector3(float.Parse(words[1]), float.Parse(words[2]));
                Engine.Frame();
                break;
            case "down":
            case "up":
                // The frame is what turns the change into a press or release, because Engine
                // compares mouseButton with its value from the frame before.
                Input.mouseButton = words[0] == "down";
                Engine.Frame();
                break;
            case "key" when words.Length == 2 && words[1] == "Escape":
                // Two frames are needed: the first sees Escape held and the second sees its
                // release, so GetKeyUp fires once.
                Input.escape = true;
                Engine.Frame();
                Input.escape = false;
                Engine.Frame();
                break;
            case "wait":
                // Seconds become a rounded frame count: with step 0.05, "wait 0.5" runs 10 frames.
                // Frames still run when timeScale is 0.
                for (int i = 0; i < Math.Round(float.Parse(words[1]) / Engine.step) && !Engine.quit; i++)
                    Engine.Frame();
                break;
            case "look":
                Console.WriteLine("scene " + Engine.scenes[Application.loadedLevel].name + " time " + Time.time.ToString("0.00") + " timeScale " + Time.timeScale);
                foreach (var o in Engine.objects.Where(o => o.activeInHierarchy))
                {
                    var sprite = o.GetComponent<SpriteRenderer>();
                    Console.WriteLine($"  {o.name} {o.tag} ({o.transform.position.x:0.00}, {o.transform.position.y:0.00}) {sprite?.color}");
                }
                break;
            // An empty line and any unknown word land here and run no frame. So does "key" with
            // anything but Escape.
            default:
                Console.WriteLine("commands: mouse X Y, down, up, key Escape, wait S, look");
                break;
        }
    }
}
