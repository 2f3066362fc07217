/*
 * Tests drive the kitchen with the same lines a player types into Game.Play, then check the
 * objects that Build exposes through Game. The constructor runs before every test and calls
 * Open(1), which empties and rebuilds the scene and drops any pending coroutines. Open does not
 * reset PlayerPrefs, so "Score" and "deadnum" carry over between tests. Moves plays lines in order
 * and ignores the screens they return.
 */
using UnityEngine;
using Xunit;
using static Game;

// One test a job; the engine is static, so one class runs them in turn.
public class JobTests
{
    /// <summary>
    /// This is the player's centre, so standing on the floor gives y 0.5.
    /// </summary>
    static Vector2 At => player.transform.position;

    public JobTests() => Open(1);

    static void Moves(params string[] lines) { foreach (var line in lines) Play(line); }

    [Fact]
    public void Menu_play_loads_the_kitchen()
    {
        Open(0);
        Play("play");
        Assert.Equal(1, scene);
    }

    [Fact]
    public void Walk_moves_and_faces_the_way()
    {
        // With a movespeed of 2, one second to the right reaches x 2, and half a second to the
        // left returns to x 1.
        Play("d 1");
        Assert.Equal(2, At.x, 0.01);
        Play("a 0.5");
        Assert.Equal(1, At.x, 0.01);
        Assert.True(player.GetComponent<SpriteRenderer>().flipX);
        Assert.Equal(-1f, player.GetComponent<Animator>()["walkspeed"]);
    }

    [Fact]
    public void Jump_only_from_the_ground()
    {
        // "space" jumps in one step, then "0.2" lets 0.2 s pass with no key held.
        Moves("space", "0.2");
        Assert.True(At.y > 1);
        var rising = player.GetComponent<Rigidbody2D>().velocity.y;
        // A second press in the air does not jump again, so gravity keeps lowering the upward
        // speed.
        Play("space");
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y < rising);
    }

    [Fact]
    public void Ladder_climbs_only_while_touched()
    {
        // The player at x 0 is not touching the ladder, so "w" leaves y at 0.5; "a 1" then moves
        // to x -2, onto the ladder.
        Play("w 0.5");
        Assert.Equal(0.5, At.y, 0.01);
        Moves("a 1", "w 1");
        var top = At.y;
        Assert.True(top > 1.5);
        Play("s 0.3");
        Assert.True(At.y < top);
    }

    [Fact]
    public void Racks_fill_only_an_empty_hand()
    {
        // "d 1" stops at the patty rack at x 2. The next "d 1" reaches the buns rack at x 4, where
        // the full left hand makes only "e" take buns.
        Moves("d 1", "q");
        Assert.Equal(3, inv.lefthand["item"]);
        Moves("d 1", "q e");
        Assert.Equal((3, 4), (inv.lefthanditem, inv.righthanditem));
        Assert.Equal(4, inv.righthand["item"]);
    }

    [Fact]
    public void Cook_a_patty_until_the_timer_ends()
    {
        var timer = stove.timer.timeslider;
        // "d 2" moves from the patty rack at x 2 to the stove at x 6. Three more seconds bring the
        // slider from 4 to 1, and an unfinished patty cannot be taken back.
        Moves("d 1", "q", "d 2", "q");
        Assert.Equal((0, 4f), (inv.lefthanditem, timer.value));
        Moves("3", "q");
        Assert.Equal((0, 1f), (inv.lefthanditem, timer.value));
        Moves("1", "q");
        Assert.Equal(5, inv.lefthanditem);
    }

    [Fact]
    public void Burger_needs_buns_and_patty_on_the_table()
    {
        var board = table.burgertable;
        // "d 2" stops at the buns rack at x 4, then at the table at x 8; a "q" with an empty hand
        // takes nothing from the table.
        Moves("d 2", "q", "d 2", "q");
        Assert.True((bool)board["hasBuns"]);
        Play("q");
        Assert.Equal(0, inv.lefthanditem);
        inv.changerighthand(5);
        Play("e");
        Assert.Equal((true, 0), ((bool)board["hasBeef"], inv.righthanditem));
        inv.changerighthand(3);
        Moves("e", "q");
        Assert.Equal((6, false, false), (inv.lefthanditem, (bool)board["hasBuns"], (bool)board["hasBeef"]));
    }

    [Fact]
    public void Serve_a_burger_for_1000()
    {
        inv.changelefthand(6);
        // "d 3" reaches the stove at x 6. The range allows 1001 because the score also counts up
        // during the step.
        Play("d 3");
        var before = counter.score;
        Play("q");
        Assert.Equal(0, inv.lefthanditem);
        Assert.InRange(counter.score, before + 1000, before + 1001);
    }

    [Fact]
    public void Score_counts_up_by_itself()
    {
        Play("1");
        Assert.InRange(counter.score, 10, 20);
        Assert.Equal(counter.score.ToString(), counter.scoretext.text);
        Assert.Equal(counter.score, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void Parts_lose_power_and_take_only_their_own_tool()
    {
        var part = parts[0];
        // Tool 1 is taken at x 10 into the left hand and tool 2 at x 14 into the right, then "a 1"
        // goes back to part 1 at x 12. The wrong tool costs 10 HP.
        Moves("d 5", "q", "d 2", "e", "a 1");
        Assert.Equal(part.HP + 1, (int)part.self["power"]);
        var hp = part.HP;
        Play("e");
        Assert.Equal((hp - 10, 1, 0), (part.HP, part.broke.played, inv.righthanditem));
        Play("q");
        Assert.Equal((30, 1, 0), (part.HP, part.fix.played, inv.lefthanditem));
        Play("q");
        Assert.Equal((20, 1), (part.HP, part.broke.played));
        Play("12");
        Assert.True(part.beep.played > 0);
    }

    [Fact]
    public void Four_breakdowns_end_the_game()
    {
        // After 25 seconds the game is still in the kitchen with deadnum at 3; one more second
        // after "e" ends it.
        Moves("d 5", "q", "d 1", "q", "25");
        Assert.Equal((1, 3), (scene, PlayerPrefs.GetInt("deadnum")));
        Moves("e", "1");
        Assert.Equal(2, scene);
        Assert.Equal(PlayerPrefs.GetInt("Score").ToString(), finalscore.text);
        Play("menu");
        Assert.Equal(0, scene);
    }
}
