using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>One test for each thing the game does, played from the start screen.</summary>
public class JobTests : Play
{
    static GameObject[] PredictionCopies => SceneManager.GetSceneByName("Prediction").GetRootGameObjects();

    [Fact]
    public void Screens_follow_the_buttons_one_at_a_time_with_a_click()
    {
        Assert.Equal("Start Screen", Screen);
        var steps = new[]
        {
            ("Start", "Menu Screen"), ("Settings", "Settings Screen"), ("Back", "Menu Screen"), ("Credits", "Credits Screen"), ("Back", "Menu Screen"),
            ("Play", "Play Menu Screen"), ("Levels", "Level Selection Screen"), ("Back", "Play Menu Screen"), ("Back", "Menu Screen"),
        };
        foreach ((string button, string screen) in steps)
        {
            Assert.Contains("♪ click", Run("tap " + button));
            Assert.Equal(screen, Screen);
        }
    }

    [Fact]
    public void Music_changes_on_entering_and_leaving_a_level()
    {
        Assert.Contains("♪ menu music", Printed);
        Assert.Contains("♪ game music", Run(ToLevel1));
        Assert.Contains("♪ menu music", Run("tap Quit"));
    }

    [Fact]
    public void Volume_sliders_set_the_music_and_later_sounds()
    {
        Run("tap Start", "tap Settings", "set Music 4", "set Sfx 3");
        Assert.Equal(0.4f, Find("State Machine").GetComponent<AudioSource>().volume, 3);
        Assert.Contains("♪ click (volume 0.3)", Run("tap Back"));
    }

    [Fact]
    public void Reset_makes_only_the_first_level_playable()
    {
        Level(1).completion = LevelState.TWO_STAR;
        Level(2).completion = LevelState.UNFINISHED;
        Assert.Contains("♪ progression deleted", Run("tap Start", "tap Settings", "tap Reset"));
        Assert.Equal(new[] { LevelState.UNFINISHED, LevelState.LOCKED, LevelState.LOCKED }, new[] { Level(1).completion, Level(2).completion, Level(3).completion });
    }

    [Fact]
    public void Level_selection_shows_a_cell_per_level_and_more_to_come()
    {
        Run("tap Start", "tap Play", "tap Levels");
        Assert.Equal(new[] { "Level 1", "Level 2", "Level 3", "More to come" }, Enumerable.Range(1, 4).Select(i => Find("Cell " + i).GetComponentInChildren<TextMeshProUGUI>().text));
        Assert.True(CellShows(1, "Available") && CellShows(2, "Locked") && CellShows(4, "Blank"));
    }

    [Fact]
    public void A_cell_opens_the_level_pop_up_and_close_hides_it()
    {
        Assert.Contains("♪ pop-up", Run("tap Start", "tap Play", "tap Levels", "tap Cell 1"));
        Assert.Equal("Level 1", Text("Pop-up Title"));
        ConditionLineSet[] lines = Find("Conditions").GetComponentsInChildren<ConditionLineSet>();
        Assert.Equal(new[] { "pink donut icon", "Pink Donut", "x1" }, new[] { lines[0].GetComponentInChildren<UnityEngine.UI.Image>().sprite.name, lines[0].transform.GetChild(1).GetComponent<TextMeshProUGUI>().text, lines[0].transform.GetChild(2).GetComponent<TextMeshProUGUI>().text });
        Assert.Equal(2, lines.Length);
        Run("tap Close");
        Assert.False(Shown("Level Pop-up"));
    }

    [Fact]
    public void Go_builds_the_level_copies_its_obstacles_and_spawns_a_donut()
    {
        Run(ToLevel1);
        Assert.Equal("Game Screen", Screen);
        Assert.True(Shown("Walls(Clone)") && Shown("Background(Clone)") && Shown("Outer Background(Clone)") && Shown("Level 1 Logic(Clone)"));
        Assert.Equal(new[] { "Walls(Clone)(Clone)", "Level 1 Logic(Clone)(Clone)" }, PredictionCopies.Select(go => go.name));
        Assert.Contains(PredictionCopies[1].GetComponentsInChildren<Renderer>(), r => r.name == "Pink Icing" && !r.enabled);
        Assert.Equal("0/1, 0/1", Counts);
        Assert.Equal(new[] { "2", "3", "4" }, Enumerable.Range(1, 3).Select(i => Find("Goal Star " + i).GetComponentInChildren<TextMeshProUGUI>().text));
        Assert.Equal(new Vector3(0, -6, 0), Donut.transform.position);
    }

    [Fact]
    public void Dragging_aims_and_release_fires_opposite_with_a_clamped_force()
    {
        Run(ToLevel1);
        Run("drag 500 500 500 -500");
        LineRenderer line = Find("Physics Prediction").GetComponent<LineRenderer>();
        Assert.True(line.enabled);
        Assert.True(line.positions[^1].y > line.positions[0].y);
        float speed = Donut.velocity.magnitude;
        Assert.True(Donut.velocity.y > 9 && speed <= 10);
        Run("wait 0.2");
        Assert.False(line.enabled);
        Assert.True(Donut.transform.position.y > -6 && Donut.velocity.magnitude < speed);
    }

    [Fact]
    public void Dispensers_ice_and_top_the_donut()
    {
        Run(ToLevel1);
        Assert.Equal("RGBA(1, 0.4, 0.7, 1)", Find("Icing Visual").GetComponent<Renderer>().material.color.ToString());
        Run("drag 500 500 500 300");
        Assert.Contains("♪ splash", Run("hit Pink Icing"));
        Assert.Equal("RGBA(1, 0.4, 0.7, 1)", Donut.GetComponent<Renderer>().material.GetColor("_ShapeColor").ToString());
        Assert.True(Shown("Splash Particles(Clone)"));
        Run("hit Sprinkles Dispenser");
        Assert.True(Donut.transform.GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void Walls_shake_bumpers_scale_mud_slows_and_obstacles_move()
    {
        Run(ToLevel1);
        Run("drag 500 500 500 300");
        Assert.Contains("♪ wall hit", Run("hit Left Wall"));
        Assert.True(Shown("Wall Hit Particles(Clone)"));
        Assert.NotEqual(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
        Run("wait 0.2");
        Assert.Equal(new Vector3(0, 0, -10), Find("Main Camera").transform.position);
        float before = Donut.velocity.magnitude;
        Run("hit Bumper");
        Assert.Equal(1.5f * 0.96f, Donut.velocity.magnitude / before, 3);
        Run("hit Mud");
        Assert.Equal(10f, Donut.drag);
        Assert.True(Find("Projectile").transform.position.x > -3);
        Assert.NotEqual(0f, Find("Spinner").transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void A_stopped_donut_counts_for_its_kind_and_the_next_comes()
    {
        Run(ToLevel1, Shoot);
        Assert.Equal("0/1, 1/1", Counts);
        Assert.Equal(new Vector3(0, -6, 0), Donut.transform.position);
        Assert.Equal(0f, Donut.velocity.magnitude);
    }

    [Fact]
    public void Winning_rates_keeps_unlocks_and_fills_the_stars()
    {
        Assert.Contains("♪ victory", Run(ToLevel1, PinkShot, Shoot));
        Assert.Equal("Level 1", Text("Win Title"));
        Assert.Equal("three stars icon", Sprite("Win Icon"));
        Assert.Equal(LevelState.THREE_STAR, Level(1).completion);
        Assert.Equal(LevelState.UNFINISHED, Level(2).completion);
        Run("wait 2");
        Assert.Equal(3, Printed.Split("♪ star pickup").Length - 1);
        foreach (string star in new[] { "Win Star 1", "Win Star 2", "Win Star 3" })
        {
            Assert.Equal("full star", Sprite(star));
            Assert.NotNull(Find(star).GetComponent<ScaleInOut>());
            Assert.Equal("Star Particles(Clone)", Find(star).transform.GetChild(0).name);
        }
        Run("tap Next");
        Assert.Equal("Level Selection Screen", Screen);
        Assert.Equal("Level 2", Text("Pop-up Title"));
    }

    [Fact]
    public void Spending_the_last_shot_loses_and_retry_plays_again()
    {
        string lost = Run(ToLevel1, Shoot, Shoot, Shoot, Shoot);
        Assert.Contains("♪ defeat", lost);
        Assert.DoesNotContain("Exception", lost);
        Assert.Equal("Retry in under 4 shot", Text("Lose Title"));
        Assert.True(Shown("Goal Star 3"));
        Assert.Contains(Sprite("Lose Icon"), new[] { "crumbs icon", "burnt donut icon" });
        Assert.Equal(0, Find("Logic Holder").transform.childCount);
        Run("tap Retry");
        Assert.False(Shown("Lose Pop-up"));
        Assert.True(Shown("Level 1 Logic(Clone)"));
        Assert.Equal("0/1, 0/1", Counts);
    }

    [Fact]
    public void Quit_clears_the_level_and_its_copies()
    {
        Run(ToLevel1, new[] { "tap Quit" });
        Assert.Equal("Level Selection Screen", Screen);
        Assert.Equal(new[] { 0, 0, 0 }, new[] { "Wall Holder", "Logic Holder", "Player Holder" }.Select(h => Find(h).transform.childCount));
        Assert.Empty(PredictionCopies);
    }

    [Fact]
    public void Screens_animate()
    {
        List<float> swing = new List<float>();
        for (int i = 0; i < 10; i++)
        {
            swing.Add(Find("Logo").transform.rotation.eulerAngles.z);
            Run("wait 0.2");
        }
        Assert.All(swing, z => Assert.InRange(z, 9.9f, 30.1f));
        Assert.True(swing.Max() - swing.Min() > 10);

        Run("tap Start");
        Assert.Equal(-1300f, Find("Buttons").transform.localPosition.y, 3);
        Run("wait 1");
        Assert.Equal(-300f, Find("Buttons").transform.localPosition.y, 3);

        Run("tap Play");
        Vector3 drift = Find("Drifting Sprinkle").transform.position;
        Run("wait 0.2");
        Assert.NotEqual(drift, Find("Drifting Sprinkle").transform.position);

        Run("tap Levels", "tap Cell 1");
        List<float> pop = new List<float>();
        for (int i = 0; i < 25; i++)
        {
            pop.Add(Find("Level Pop-up").transform.localScale.x);
            Run("wait 0.02");
        }
        Assert.Equal(0f, pop[0]);
        Assert.All(pop, s => Assert.InRange(s, 0f, 1f));
        Assert.Equal(1f, pop[^1]);

        Run("tap Back", "tap Back", "tap Credits");
        Assert.Contains(Sprite("Random Donut"), new[] { "pink donut art", "green donut art", "blue donut art" });
        Assert.InRange(Find("Random Donut").transform.localScale.x, 0.8f, 1.2f);
        Assert.NotEqual(1f, Find("Random Donut").transform.localScale.x);
    }

    [Fact]
    public void Dropdown_sample_shows_both_picks_once_the_placeholder_has_one()
    {
        Run("tap Show");
        Assert.Equal("Error: Please make a selection", Text("Dropdown Text"));
        Run("set Dropdown 1", "set Placeholder Dropdown 2", "tap Show");
        Assert.Equal("Selected values:\n1 - 2", Text("Dropdown Text"));
    }
}

/// <summary>The inspector's debug boxes ticked, as `--debug` does.</summary>
public class DebugTests : Play
{
    public DebugTests() : base(true) { }

    [Fact]
    public void Debug_loads_the_first_level_aims_with_the_mouse_and_replays_the_win()
    {
        Assert.Equal("Game Screen", Screen);
        Assert.True(Shown("Level 1 Logic(Clone)"));
        foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Ended })
        {
            Host.SetPointer(new Vector2(500, phase == TouchPhase.Began ? 500 : 300), phase, false);
            Host.Step();
        }
        Assert.True(Donut.velocity.y > 0);
        Run(new[] { "hit Pink Icing", "wait 3" }, Shoot, new[] { "wait 2" });
        Assert.Equal("Level 1", Text("Win Title"));
        Assert.Contains("♪ star pickup", Run("drag 10 10 10 10", "wait 2"));
    }
}
