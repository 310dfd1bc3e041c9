/*
 * xUnit tests that build the title or a level scene through Scenes.Build and advance time with
 * Engine.Run, in steps of 0.02 seconds. They then check what a player would see or hear: which
 * level buttons, padlocks and tutorial pages are active, animator bools, arrow positions, sound,
 * the active scene, and texts. Each test reaches the scene through Load, so the scene builder is
 * in place before the pending load takes effect. The last test builds no scene and only checks
 * that a Usable passes through the selection delegates.
 */
using System;
using System.IO;
using PixelCrushers.DialogueSystem;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static, as Unity's is, so the tests run one at a time in this one class.
public class GameTests
{
    static void Load(int scene)
    {
        // The builder is set in every test.
        SceneManager.sceneSetup = Scenes.Build;
        SceneManager.LoadScene(scene);
        // 5 frames: the first applies the load, then the scripts get Awake, Start and Update.
        Engine.Run(.1f);
    }

    [Theory]
    [InlineData(5)]
    [InlineData(null)]
    public void Grid_shows_levels_up_to_the_saved_one_plus_one(int? saved)
    {
        // PlayerPrefs is static, and other tests save level 5, so it is cleared first; with no
        // key, GetInt gives 0.
        PlayerPrefs.DeleteAll();
        if (saved != null) PlayerPrefs.SetInt("level", saved.Value);
        Load(0);
        // With saved 5: buttons 0 to 5 (levels 1 to 6) are shown, padlocks 6 to 31 are on, and
        // buttons 0 to 4 carry the solved sprite.
        int n = saved ?? 0;
        for (int i = 0; i < 32; i++)
        {
            Assert.Equal(i <= n, Scenes.buttons[i].activeSelf);
            Assert.Equal(i > n, Scenes.locks[i].activeSelf);
            Assert.Equal(i < n, Scenes.buttons[i].GetComponent<Image>().sprite == Scenes.grid.newsprite);
        }
    }

    [Fact]
    public void Opening_sets_the_animators_and_moves_the_arrows_once()
    {
        Load(0);
        levelmng g = Scenes.grid;
        Assert.False(g.logo.GetBool("logo_sale"));
        levelmng.niveles = true;
        Engine.Run(.5f);
        Assert.True(g.izquierda.GetBool("izq_abre") && g.derecha.GetBool("der_abre") && g.logo.GetBool("logo_sale")
            && g.st.GetBool("start_sale") && g.lv.GetBool("level_entra"));
        Assert.False(g.lv.GetBool("entra_anim"));
        Engine.Run(.2f);
        Assert.True(g.lv.GetBool("entra_anim"));
        levelmng.niveles = true;
        Engine.Run(1);
        Assert.Equal(-2, g.rightArrow.transform.position.x);
        Assert.Equal(2, g.leftArrow.transform.position.x);
    }

    [Fact]
    public void GoLevel_loads_the_level_after_the_click_sound()
    {
        PlayerPrefs.SetInt("level", 5);
        Load(0);
        var log = new StringWriter();
        Console.SetOut(log);
        Scenes.levels.goLevel(3);
        // After 0.3 seconds the click sound plays but the title is still active; the load comes
        // within the next 0.2 seconds.
        Engine.Run(.3f);
        Assert.True(Scenes.levels.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.Run(.2f);
        Assert.Equal(3, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal("Level 3", Scenes.label.text);
        Assert.Equal("5", log.ToString().Trim());
    }

    [Fact]
    public void Bonus_counts_down_then_adds_61_seconds_once()
    {
        // Static and read by Level() at build time, so it is set before the load.
        Scenes.bonusTime = 2;
        Load(1);
        Engine.Run(.4f);
        Text bonusText = Scenes.bonus.GetComponentInChildren<Text>();
        Assert.Equal("0:01", bonusText.text);
        Assert.Equal("0:29", Scenes.countdown.text);
        Engine.Run(2);
        // 125 frames in all have cut 2.5 s: 30 − 2.5 + 61 = 88.5, shown as 1:28. One more second
        // gives 87.5, shown as 1:27.
        Assert.Equal("1:28", Scenes.countdown.text);
        Engine.Run(1);
        Assert.Equal("0:00", bonusText.text);
        Assert.Equal("1:27", Scenes.countdown.text);
    }

    [Fact]
    public void Tutorial_buttons_turn_the_page_after_the_click_sound()
    {
        Load(0);
        // tutopage is static and may hold an earlier test's page.
        TutorialManager.tutopage = 0;
        Scenes.tuto.tutoClickNext();
        Engine.Run(.1f);
        Assert.Equal(0, TutorialManager.tutopage);
        Assert.True(Scenes.tuto.GetComponent<AudioSource>().isPlaying);
        Engine.Run(.2f);
        Scenes.tuto.tutoClickNext();
        Engine.Run(.3f);
        Scenes.tuto.tutoClickPrevious();
        Engine.Run(.3f);
        // Next, next, previous leaves page 1, so only the middle page is active.
        Assert.Equal(1, TutorialManager.tutopage);
        Assert.Equal(new[] { false, true, false }, Scenes.pages.ConvertAll(p => p.activeSelf));
    }

    [Fact]
    public void Selection_delegates_take_a_usable()
    {
        Usable seen = null;
        SelectedUsableObjectDelegate selected = u => seen = u;
        // Built from the selected delegate, so calling deselected runs the same lambda.
        DeselectedUsableObjectDelegate deselected = new DeselectedUsableObjectDelegate(selected);
        Usable usable = new GameObject().AddComponent<Usable>();
        deselected(usable);
        Assert.Same(usable, seen);
    }
}
