// The start: does the Unity editor's part. Builds the scenes "intro" and "Start" in code, wires the
// scripts' fields as the inspector would, and plays typed clicks and catches, printing the screen.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
    public static Dictionary<string, (GameObject shown, System.Action click)> buttons = new Dictionary<string, (GameObject, System.Action)>();
    public static List<letter> falling = new List<letter>(); // the letters falling now, numbered from 1
    static GameObject letterPrefab;
    static Collider2D player;
    static TextAsset wordList = new TextAsset { text = File.ReadAllText(Path.Combine(System.AppContext.BaseDirectory, "words.txt")) }; // an asset, read once

    public static void Main()
    {
        Begin();
        System.Console.WriteLine(Screen());
        string line;
        while (!Application.quitting && (line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(Do(line.Trim()));
        }
    }

    public static void Begin()
    {
        Application.levels = new[] { "intro", "Start" };
        Application.fill = Fill;
        Application.LoadLevel(0);
    }

    // a button's name clicks it where it shows; "catch N" catches falling letter N while time runs
    public static string Do(string command)
    {
        // Stays empty unless the command is refused, so a successful command replies with the
        // screen alone.
        string said = "";
        // A number outside 1 to the count of falling letters, or a non-number, drops through to
        // the button lookup; for example "catch 4" with three letters finds no such button and
        // replies "no catch 4 on the screen".
        if (command.StartsWith("catch ") && int.TryParse(command.Substring(6), out int n) && n >= 1 && n <= falling.Count)
        {
            // A time scale of 0 refuses the catch, and the falling list is left unchanged.
            if (Time.timeScale > 0)
            {
                letter caught = falling[n - 1];
                // The caught entry gets a fresh clone in its own place, so the other letters keep
                // their numbers: catching 2 of [A, B, C] gives [A, new, C].
                falling[n - 1] = Fall();
                // The caught letter's trigger runs with the scene's "Player" collider, as a touch
                // by the player would.
                caught.OnTriggerEnter2D(player);
            }
            else said = "time stands still\n";
        }
        else if (buttons.TryGetValue(command, out var button) && button.shown.activeSelf) button.click();
        else said = "no " + command + " on the screen\n";
        while (letterPrefab != null && falling.Count < 3) falling.Add(Fall());
        // The top-up loop above only adds letters when the loaded scene has a letter prefab, so a
        // click that fills the game scene gets its first three letters before this screen is
        // printed.
        return said + Screen();
    }

    static letter Fall()
    {
        // Instantiate copies the prefab's components into the loaded scene and then calls Main and
        // Start on the copy's scripts, so each new letter has run its Start before it joins the
        // list.
        return (Object.Instantiate(letterPrefab) as GameObject).GetComponent<letter>();
    }

    /// <summary>
    /// Application.LoadLevel calls this with an empty object list and then wakes every object made
    /// here. All three pieces of per-scene state are cleared first, so nothing from the last scene
    /// stays clickable. Any name other than "intro" builds the game scene.
    /// </summary>
    static void Fill(string scene)
    {
        buttons.Clear();
        falling.Clear();
        letterPrefab = null;
        if (scene == "intro")
        {
            var intro = new GameObject("intro").AddComponent<introbuttons>();
            Button("rate", intro.rateGame);
            Button("more", intro.moreGames);
            Button("play", intro.loadGame);
            Button("quit", intro.quit);
            return;
        }
        // The MainCamera tag is how Screen and the tests find the wordBuilder again after each
        // load.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        var builder = camera.AddComponent<wordBuilder>();
        // WordListDictionary sits beside wordBuilder because its Start reads
        // GetComponent<wordBuilder>().score. That Start runs only after Fill returns, when the
        // score Text added below already exists.
        camera.AddComponent<WordListDictionary>().wordList = wordList;
        builder.letters = Prefab("slot");
        builder.letters.AddComponent<Text>();
        // There are nine entries for the longest length; until they are filled they stay null, and
        // Screen skips null entries.
        builder.Letterz = new GameObject[9];
        builder.lettersSection = new GameObject("word");
        builder.background = new GameObject("background");
        builder.background.AddComponent<SpriteRenderer>();
        builder.backgrounds = Sprites("background");
        builder.Ground = new GameObject("ground");
        builder.Ground.AddComponent<SpriteRenderer>();
        builder.Grounds = Sprites("ground");
        builder.score = new GameObject("score");
        builder.score.AddComponent<Text>();
        builder.scoreT = new GameObject("score title");
        builder.scoreT.AddComponent<Text>().text = "score";
        // The letter prefab is also the builder's LetterColor. Clones get memberwise copies of its
        // components, so every letter shares this one collect clip.
        letterPrefab = builder.LetterColor = Prefab("letter");
        letterPrefab.AddComponent<letter>().successSound = new AudioClip { name = "collect" };
        letterPrefab.AddComponent<TextMesh>();
        letterPrefab.AddComponent<AudioSource>();
        letterPrefab.AddComponent<Collider2D>();
        player = new GameObject("player") { tag = "Player" }.AddComponent<Collider2D>();
        // Eight length buttons are keyed by object name, so the command "4" runs setLetterNumber
        // on the object holding amount 4.
        for (int amount = 2; amount <= 9; amount++)
        {
            var length = new GameObject("" + amount).AddComponent<addLetternumber>();
            length.letternumberAmount = amount;
            buttons[length.gameObject.name] = (length.gameObject, length.setLetterNumber);
        }
        builder.pause = Button("pause", builder.Pause);
        builder.play = Button("play", builder.Play);
        // In this scene the command "play" is builder.Play, hidden at first so only pause shows.
        builder.play.SetActive(false);
        Button("replay", builder.RePlay);
        Button("reset", builder.ResetGame);
        var menu = new GameObject("menu").AddComponent<loadLevelq>();
        menu.soundG = Button("sound", menu.sound);
        menu.muteG = Button("mute", menu.mute);
        Button("home", menu.loadGame);
        Button("rate", menu.rateGame);
        Button("quit", menu.quit);
        Button("menureset", menu.ResetGame);
    }

    /// <summary>
    /// A repeated name overwrites the earlier entry. The object is returned so callers can hand it
    /// to a script field.
    /// </summary>
    static GameObject Button(string name, System.Action click)
    {
        var shown = new GameObject(name);
        buttons[name] = (shown, click);
        return shown;
    }

    // a prefab is an asset, not an object of the scene
    static GameObject Prefab(string name)
    {
        // The GameObject constructor adds every object to the loaded scene. Removing the prefab
        // keeps it out of FindGameObjectWithTag and Wake, while its Instantiate clones still join
        // the scene.
        var prefab = new GameObject(name);
        Application.objects.Remove(prefab);
        return prefab;
    }

    // blank placeholders, one a word length from 2 to 9: no art
    static Sprite[] Sprites(string name)
    {
        // Range(2, 8) yields 2 to 9, so index 0 is "background2" and index 7 is "background9".
        return Enumerable.Range(2, 8).Select(amount => new Sprite { name = name + amount }).ToArray();
    }

    public static string Screen()
    {
        string screen = "scene " + Application.levels[Application.loadedLevel] + "\n";
        // In the intro scene no MainCamera exists, so only the scene line and the buttons line are
        // printed.
        var builder = GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<wordBuilder>();
        if (builder != null)
        {
            var slots = builder.Letterz.Where(slot => slot != null).Select(slot => slot.GetComponent<Text>());
            screen += "slots: " + string.Join("  ", slots.Select(slot => Show(slot.text, slot.color))) + "\n";
            // The numbers i + 1 are the N that "catch N" takes.
            screen += "letters: " + string.Join("  ", falling.Select((fall, i) => i + 1 + ":" + Show(fall.GetComponent<TextMesh>().text, fall.GetComponent<TextMesh>().color))) + "\n";
            screen += "background " + builder.background.GetComponent<SpriteRenderer>().sprite.name + ", ground " + builder.Ground.GetComponent<SpriteRenderer>().sprite.name + "\n";
            var title = builder.scoreT.GetComponent<Text>();
            var score = builder.score.GetComponent<Text>();
            screen += Show(title.text, title.color) + " " + Show(score.text, score.color) + "\n";
        }
        // Only active buttons are listed, so a hidden "play" or "sound" never appears.
        return screen + "buttons: " + string.Join(" ", buttons.Where(button => button.Value.shown.activeSelf).Select(button => button.Key));
    }

    static string Show(string text, Color color)
    {
        // Alpha is left out. The green (0, 0.3, 0) prints as "(0 0.3 0)".
        return text + " (" + color.r + " " + color.g + " " + color.b + ")";
    }
}
