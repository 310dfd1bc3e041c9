// Does the engine's part for the game: builds each scene as the editor would hold it, runs frames
// and clicks buttons.
// Usage: dotnet run --project example -- <saved level> <level to open> [tutorial clicks, n or p] [bonus seconds]
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The level to open is 1-based: open 3 clicks buttons[2]. A value outside 1 to 32 throws at the
// activeSelf check, and a missing or non-numeric argument throws here.
int saved = int.Parse(args[0]), open = int.Parse(args[1]);
string clicks = args.Length > 2 ? args[2] : "";
// Level() reads bonusTime when it builds the level, so it must be set before the level loads; the
// bonus loop below reads it too.
if (args.Length > 3) Scenes.bonusTime = float.Parse(args[3]);

// As an earlier play would have saved it.
PlayerPrefs.SetInt("level", saved);
// LoadScene only marks the scene as pending, and the next Engine frame calls this setup for it, so
// the setup must be in place before any frame runs.
SceneManager.sceneSetup = Scenes.Build;
SceneManager.LoadScene(0);
// 0.1 / 0.02 gives 5 frames. The first frame builds the title, then runs Awake, Start and Update.
Engine.Run(.1f);
// Solved means the button's Image holds the very Sprite object made in Title; this compares
// references, not contents.
for (int i = 0; i < 32; i++)
    Console.WriteLine($"level {i + 1}: button {(Scenes.buttons[i].activeSelf ? "shown" : "hidden")}, lock {(Scenes.locks[i].activeSelf ? "on" : "off")}, " +
        (Scenes.buttons[i].GetComponent<Image>().sprite == Scenes.grid.newsprite ? "solved" : "not solved"));

// The title's start button sets niveles; it is pressed twice.
levelmng.niveles = true;
// niveles is a static field, and 1.5 seconds is 75 frames.
Engine.Run(1.5f);
levelmng.niveles = true;
Engine.Run(1.5f);
levelmng g = Scenes.grid;
Console.WriteLine($"izq_abre {g.izquierda.GetBool("izq_abre")}, der_abre {g.derecha.GetBool("der_abre")}, logo_sale {g.logo.GetBool("logo_sale")}, " +
    $"start_sale {g.st.GetBool("start_sale")}, level_entra {g.lv.GetBool("level_entra")}, entra_anim {g.lv.GetBool("entra_anim")}");
// Arrows start at x 0, the default Vector3, so these are their net moves.
Console.WriteLine($"right arrow x {g.rightArrow.transform.position.x}, left arrow x {g.leftArrow.transform.position.x}");

// Any character other than n or p clicks nothing, but its half second still runs and the page is
// still printed.
foreach (char c in clicks)
{
    if (c == 'n') Scenes.tuto.tutoClickNext(); else if (c == 'p') Scenes.tuto.tutoClickPrevious();
    Engine.Run(.5f);
    // Prints the indexes of the active pages. TutorialManager's Update activates only the page at
    // index tutopage, so tutopage 1 prints "1", and a page number outside 0 to 2 prints nothing.
    Console.WriteLine($"tutorial page {TutorialManager.tutopage}, shown: " + string.Join(",", Enumerable.Range(0, 3).Where(i => Scenes.pages[i].activeSelf)));
}

// As in Unity, an inactive button gets no clicks.
if (!Scenes.buttons[open - 1].activeSelf)
{
    Console.WriteLine($"level {open} is hidden: it can't be clicked");
    // Ends the program; no level is loaded.
    return;
}
Scenes.levels.goLevel(open);
// 25 frames; a scene load takes effect at the start of a frame. It clears all objects and builds
// the level, so label, countdown and bonus now refer to the level's objects.
Engine.Run(.5f);
Console.WriteLine($"scene {SceneManager.GetActiveScene().buildIndex}: {Scenes.label.text}");
// Steps half a second at a time while t is below bonusTime + 1: with 2 seconds that is t = 0, 0.5,
// …, 2.5, six prints, then one more after the loop.
for (float t = 0; t < Scenes.bonusTime + 1; t += .5f)
{
    Console.WriteLine($"bonus {Scenes.bonus.GetComponentInChildren<Text>().text}, countdown {Scenes.countdown.text}");
    Engine.Run(.5f);
}
Console.WriteLine($"bonus {Scenes.bonus.GetComponentInChildren<Text>().text}, countdown {Scenes.countdown.text}");

/// <summary>The scenes as the editor holds them: 0 is the title, 1 and up are levels.</summary>
public static class Scenes
{
    /// <summary>
    /// Default when no fourth argument is given.
    /// </summary>
    public static float bonusTime = 2;
    /// <summary>
    /// These are replaced only by the build of their own scene, so after a level loads they still
    /// point at title objects that the load removed from the frame loop.
    /// </summary>
    public static levelmng grid;
    public static levels_sc levels;
    public static tutoClickManager tuto;
    public static List<GameObject> buttons, locks, pages;
    public static Text label, countdown;
    public static Button bonus;

    /// <summary>
    /// Index 0 builds the title; every other index builds the same level layout.
    /// </summary>
    public static void Build(int index)
    {
        if (index == 0) Title(); else Level();
    }

    /// <summary>
    /// Each Animator gets a GameObject of its own.
    /// </summary>
    static Animator Animator() => new GameObject().AddComponent<Animator>();

    static void Title()
    {
        grid = new GameObject().AddComponent<levelmng>();
        grid.izquierda = Animator(); grid.derecha = Animator(); grid.logo = Animator(); grid.st = Animator(); grid.lv = Animator();
        grid.rightArrow = new GameObject();
        grid.leftArrow = new GameObject();
        grid.newsprite = new Sprite();
        // These lists start empty.
        grid.botones = new List<GameObject>(); grid.candados = new List<GameObject>(); grid.gemas = new List<Button>();
        buttons = new List<GameObject>(); locks = new List<GameObject>();
        // Fills the 32 public fields lvl1 to lvl32 and lvl1_l to lvl32_l by name. If a field is
        // missing, GetField returns null and SetValue throws.
        for (int i = 1; i <= 32; i++)
        {
            var button = new GameObject();
            button.AddComponent<Button>();
            button.AddComponent<Image>();
            // Buttons start hidden; padlocks start active, as every new GameObject does.
            button.SetActive(false);
            var padlock = new GameObject();
            typeof(levelmng).GetField("lvl" + i).SetValue(grid, button);
            typeof(levelmng).GetField("lvl" + i + "_l").SetValue(grid, padlock);
            buttons.Add(button); locks.Add(padlock);
        }
        var sound = new GameObject();
        sound.AddComponent<AudioSource>();
        // The AudioSource shares the object with levels_sc; the test reads it through
        // Scenes.levels.
        levels = sound.AddComponent<levels_sc>();
        var tutoSound = new GameObject();
        tutoSound.AddComponent<AudioSource>();
        tuto = tutoSound.AddComponent<tutoClickManager>();
        pages = new List<GameObject> { new GameObject(), new GameObject(), new GameObject() };
        // The same list serves as Scenes.pages and as the manager's pages, so the program reads
        // the very objects that TutorialManager toggles.
        new GameObject().AddComponent<TutorialManager>().pages = pages;
    }

    static void Level()
    {
        var text = new GameObject();
        label = text.AddComponent<Text>();
        // The label Text shares its object with lvlmanager.
        text.AddComponent<lvlmanager>();
        new GameObject().AddComponent<lvl>();
        var clock = new GameObject();
        countdown = clock.AddComponent<Text>();
        // Countdown.Start takes the Text on its own object, so both must be on the clock.
        clock.AddComponent<Countdown>();
        // timeLeft is static, so it is reset for each level build. Otherwise the time left in the
        // previous level would carry over.
        Countdown.timeLeft = 30;
        var button = new GameObject();
        bonus = button.AddComponent<Button>();
        button.AddComponent<minorTimer>().minorTimeLeft = bonusTime;
        // The button itself has no Text; GetComponentInChildren finds this one through the
        // button's transform children.
        new GameObject().AddComponent<Text>().transform.SetParent(button.transform);
    }
}
