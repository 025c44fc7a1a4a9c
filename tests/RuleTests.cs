/*
 * Checks the game's rules by playing level 1 or 2 through commands and then inspecting the level
 * data, the cell images, the goal stars, the counts and the donut's physics. xUnit creates a new
 * class instance for each test, so the Play constructor builds a fresh scene every time. The
 * exceptions are Level(1).conditions.Clear() and the direct StateMachine calls, which change live
 * objects without using commands.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

/// <summary>The rules and branches that the jobs rest on.</summary>
public class RuleTests : Play
{
    [Fact]
    public void A_win_on_the_last_threshold_rates_one_star()
    {
        // Three plain shots come before the pink shot, and the test expects the result to rate
        // only one star and to show only the first star image on cell 1.
        Run(ToLevel1, Shoot, Shoot, Shoot, PinkShot, new[] { "tap Leave" });
        Assert.Equal(LevelState.ONE_STAR, Level(1).completion);
        Assert.Equal(new[] { true, false, false }, new[] { CellShows(1, "Star 1"), CellShows(1, "Star 2"), CellShows(1, "Star 3") });
    }

    [Fact]
    public void Next_shows_only_when_a_locked_level_was_unlocked()
    {
        Run(ToLevel1, PinkShot, Shoot);
        Assert.True(Shown("Next"));
        // A repeat win of level 1 still shows the win pop-up. Next must stay hidden and level 3
        // must stay locked.
        Run(new[] { "tap Leave", "tap Cell 1", "tap Go" }, PinkShot, Shoot);
        Assert.True(Shown("Win Pop-up"));
        Assert.False(Shown("Next"));
        Assert.Equal(LevelState.LOCKED, Level(3).completion);
    }

    [Fact]
    public void A_donut_of_no_known_kind_counts_for_nothing()
    {
        // Hitting the dispenser must leave both counts at zero and the donut at rest after the
        // wait, without printing an exception.
        string printed = Run(ToLevel1, new[] { "drag 500 500 500 300", "hit Sprinkles Dispenser", "wait 3" });
        Assert.Equal("0/1, 0/1", Counts);
        Assert.Equal(0f, Donut.velocity.magnitude);
        Assert.DoesNotContain("Exception", printed);
    }

    [Fact]
    public void A_level_with_no_conditions_is_won_at_the_first_stop()
    {
        // Clearing the conditions in place changes the live level object that the scene plays
        // next.
        Level(1).conditions.Clear();
        Assert.Contains("♪ victory", Run(ToLevel1, Shoot));
    }

    [Fact]
    public void Cells_reset_their_state_images_when_shown_again()
    {
        Run(ToLevel1, PinkShot, Shoot, new[] { "tap Leave" });
        Assert.True(CellShows(1, "Won") && CellShows(1, "Star 3") && !CellShows(1, "Available"));
        // Goes from the level list through Settings to Reset and back, so the cells are shown
        // again after their data was reset.
        Run("tap Back", "tap Back", "tap Settings", "tap Reset", "tap Back", "tap Play", "tap Levels");
        Assert.True(CellShows(1, "Available") && !CellShows(1, "Won") && !CellShows(1, "Star 1"));
        Assert.True(CellShows(2, "Locked") && !CellShows(2, "Available"));
    }

    [Fact]
    public void Count_and_invalid_states_hide_every_screen()
    {
        // GetComponentsInChildren skips inactive objects by default, so an empty Screen means no
        // Process object is active.
        StateMachine.Instance.SetState(StateMachine.STATE.COUNT);
        Assert.Equal("", Screen);
        StateMachine.Instance.SetState(StateMachine.STATE.INVALID);
        Assert.Equal("", Screen);
    }

    [Fact]
    public void Mud_scales_the_base_drag_once_and_leaving_restores_it()
    {
        Run(ToLevel1, new[] { "drag 500 500 500 300", "hit Mud", "hit Mud" });
        // Two hits give 10 and leaving gives 2, so the drag was scaled only once from its base
        // value.
        Assert.Equal(10f, Donut.drag);
        Run("leave Mud");
        Assert.Equal(2f, Donut.drag);
    }

    [Fact]
    public void Bumpers_speed_up_above_one_and_damp_below()
    {
        Run(ToLevel1, new[] { "drag 500 500 500 300" });
        float before = Donut.velocity.magnitude;
        Run("hit Bumper");
        // The expected ratio is 1.5 × 0.96 = 1.44, compared to three decimal places.
        Assert.Equal(1.5f * 0.96f, Donut.velocity.magnitude / before, 3);
        // Quit returns to the level list so that level 2, which has the soft bumper, can be
        // played.
        Run("tap Quit", "tap Cell 2", "tap Go", "drag 500 500 500 300");
        before = Donut.velocity.magnitude;
        Run("hit Soft Bumper");
        // The expected ratio is 0.5 × 0.96 = 0.48.
        Assert.Equal(0.5f * 0.96f, Donut.velocity.magnitude / before, 3);
    }

    [Fact]
    public void A_star_hides_only_past_its_threshold_and_stays_hidden()
    {
        Run(ToLevel1, Shoot);
        Assert.True(Shown("Goal Star 1"));
        Run(Shoot);
        Assert.False(Shown("Goal Star 1"));
        Assert.True(Shown("Goal Star 2"));
        string printed = Run(Shoot);
        // A third shot past both thresholds must not show either goal star again.
        Assert.Equal("0/1, 3/1", Counts);
        Assert.False(Shown("Goal Star 1") || Shown("Goal Star 2"));
        Assert.DoesNotContain("Exception", printed);
    }

    [Fact]
    public void Closing_the_pop_up_keeps_a_later_load_from_running()
    {
        Run("tap Start", "tap Play", "tap Levels", "tap Cell 1", "tap Close");
        // Calls the handler directly after the pop-up was closed. The wait gives any pending load
        // time to run, and Logic Holder must still have no children afterwards.
        Find("Level Selection Screen").GetComponent<StateLVLSelection>().OnClickGame();
        Run("wait 0.1");
        Assert.Equal(0, Find("Logic Holder").transform.childCount);
    }
}
