/*
 * Registers SampleScene's builder, loads it, then reads console lines until input ends. A line
 * "restart" calls PlayAgain on GameLoser if that object is active. Any other line names keys to
 * hold plus an optional number of frames to run. Every line ends by printing each active object's
 * name and position, with its hp when it has Engine_Stats.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part: loads SampleScene, then turns each typed line into held keys and frames.
SceneManager.buildSettings["SampleScene"] = SampleScene.Build;
SceneManager.LoadScene("SampleScene");
string line;
while ((line = Console.ReadLine()) != null)
{
    var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
    if (words.Count == 0) continue;
    if (words[0] == "restart")
        GameObject.Find("GameLoser")?.GetComponent<GameRestart>().PlayAgain();
    else
    {
        // TryParse leaves frames at 0 when the last word is not a number, so a line of only keys
        // sets them without running a frame.
        if (int.TryParse(words[^1], out int frames)) words.RemoveAt(words.Count - 1);
        Input.held.Clear();
        foreach (var word in words)
        {
            var key = Enum.GetNames<KeyCode>().FirstOrDefault(name => name.Equals(word, StringComparison.OrdinalIgnoreCase));
            if (key == null)
            {
                Console.WriteLine($"unknown key: {word}");
                frames = 0;
            }
            else Input.held.Add(Enum.Parse<KeyCode>(key));
        }
        for (int i = 0; i < frames; i++) Engine.Frame();
    }
    foreach (var transform in UnityEngine.Object.FindObjectsOfType<Transform>())
    {
        var stats = transform.GetComponent<Engine_Stats>();
        Console.WriteLine($"{transform.gameObject.name} {transform.position.x:F2} {transform.position.y:F2}" + (stats != null ? $" hp {stats.hp}" : ""));
    }
    Console.WriteLine();
}
