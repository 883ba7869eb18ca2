// Plays Unity's part: builds the scenes, runs a frame per input line (its letters are keys) and prints
// what changes.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program
{
    /// <summary>
    /// Scene 0 holds only the menu object, and any other index builds the parade. It is reached
    /// through Engine.build after SceneManager.LoadScene has emptied the scene list.
    /// </summary>
    public static void Build(int scene)
    {
        if (scene == 0)
        {
            new GameObject("Menu").AddComponent<Buttons>();
            return;
        }
        // The name matters: Main and the tests find the score by GameObject.Find("Image").
        var score = new GameObject("Image").AddComponent<SCORE>();
        score.bar = new Image();
        score.txt = new Text();
        var prompt = new GameObject("Prompt");
        prompt.AddComponent<SoundPromptScript>();
        prompt.AddComponent<Rigidbody2D>();
        // Leaving Engine.scene keeps Frame and Find away from it, but its components remain for
        // Instantiate to copy.
        Component.Destroy(prompt); // a prefab, not live
        string[] instruments = { "Bagpipes", "Horn", "Cymbals", "Drum" };
        for (int lane = 0; lane < 4; lane++)
        {
            // Lane zones sit at x 0, 10, 20 and 30 and y 40, straight above their spawners at y 0.
            Zone(instruments[lane], lane * 10, 40, 8).AddComponent<AudioSource>();
            var spawner = new GameObject("Spawner").AddComponent<Spawner>();
            spawner.transform.position = new Vector3(lane * 10, 0);
            spawner.spawn = prompt;
            spawner.spawnrate = 10;
            spawner.score = score;
        }
        // Centred on x 15 and 40 wide, this zone spans x -5 to 35, across all four lanes.
        Zone("Finish", 15, 70, 40);
        var soldier = new GameObject("Soldier");
        soldier.AddComponent<Animator>();
        soldier.AddComponent<SoldierMorale>();
    }

    /// <summary>
    /// The box is width by 10; Engine.Frame compares twice the distance with the size, so a point
    /// counts when it is within width/2 horizontally and within 5 vertically.
    /// </summary>
    static GameObject Zone(string tag, float x, float y, float width)
    {
        var zone = new GameObject(tag) { tag = tag };
        zone.transform.position = new Vector3(x, y);
        zone.AddComponent<Collider2D>().size = new Vector3(width, 10);
        return zone;
    }

    public static void Main()
    {
        Engine.build = Build;
        SceneManager.LoadScene(0);
        string line, shown = "menu";
        Console.WriteLine(shown);
        while ((line = Console.ReadLine()) != null)
        {
            // While the menu is loaded, each input line first calls StartGame before its frame
            // runs.
            if (Engine.loaded == 0) GameObject.Find("Menu").GetComponent<Buttons>().StartGame();
            // Upper-casing lets lower-case letters match the KeyCode names that Input.GetKeyDown
            // searches for.
            Engine.Frame(line.ToUpper());
            var score = GameObject.Find("Image")?.GetComponent<SCORE>();
            // The + binds before ?:, so the soldier lookup only runs when a score exists; a line
            // might read "score 30 bar yellow 0.50 soldier low".
            var seen = score == null ? "menu" : $"score {score.txt.text} bar {score.bar.color.name} {score.bar.fillAmount:0.00}"
                + (GameObject.Find("Soldier").GetComponent<Animator>().GetBool("moraleLow") ? " soldier low" : "");
            // Printing only on change keeps unchanged frames silent.
            if (seen != shown) Console.WriteLine(shown = seen);
        }
    }
}
