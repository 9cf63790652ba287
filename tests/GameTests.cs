/*
 * Plays the example host end to end: each test sends "play" plus its own commands through
 * redirected console input, runs Program.Main until input ends, then checks the printed output and
 * the objects the last scene leaves in the engine. Each run first sets the static
 * Switch.Albertsturn, so every game opens on Albert's turn.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
    static string Play(string commands)
    {
        Switch.Albertsturn = true;
        var screen = new StringWriter();
        System.Console.SetIn(new StringReader("play\n" + commands));
        System.Console.SetOut(screen);
        Program.Main();
        return screen.ToString();
    }

    static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    [Fact]
    public void PlayOpensTheYardAndATipFollowsTheTurn()
    {
        // Play, wait 0.9 and wait 0.2 give three printouts with one Helper line each, so the
        // pieces after the first start with the helper text after play, after 0.9 s more and after
        // 0.2 s more.
        var screens = Play("wait 0.9\nwait 0.2").Split("Helper: ");
        Assert.Contains("Scene 1", screens[0]);
        Assert.StartsWith("It is Mr. Albert's turn.", screens[2]);
        Assert.StartsWith("Use the scroll wheel", screens[3]);
    }

    [Fact]
    public void ScrollSetsTheWeightOfThePlayerInTurnOnly()
    {
        var screen = Play("scroll 3");
        Assert.Contains("AlbertWeight: 30", screen);
        Assert.Contains("HardingWeight: 0", screen);
        Assert.Equal(30, Find<pouch>("AlbertPouch").rocks);
    }

    [Fact]
    public void ClickOnTheTrebuchetSwingsAndASecondReleasesTheSling()
    {
        // A click at (0, 0) is over 1 unit from both trebuchets at x = 10 and -10, so only the
        // click at (-10, 0) hits one.
        Assert.DoesNotContain("Fire!", Play("click 0 0"));
        Assert.Contains("Fire!", Play("scroll 2\nclick -10 0\nwait 0.2\nclick 0 0"));
        Assert.Equal(20, Find<Rigidbody2D>("AlbertCounterWeight").mass);
        Assert.False(Find<SpringJoint2D>("AlbertPouch").enabled);
        Assert.False(Find<PolygonCollider2D>("AlbertPouch").enabled);
    }

    [Fact]
    public void AfterTheThrowTheTrebuchetResetsAndTheTurnPasses()
    {
        var screen = Play("scroll 2\nclick -10 0\nwait 0.2\nclick 0 0\nwait 4.1");
        Assert.Equal(0, Find<Rigidbody2D>("AlbertCounterWeight").mass);
        Assert.True(Find<SpringJoint2D>("AlbertPouch").enabled);
        Assert.Equal(2, Object.FindObjectsOfType<RockDie>().Count(rock => rock.transform.position.x == -10));
        Assert.Contains("Helper: It is Mr. Harding's turn.", screen);
    }

    [Fact]
    public void RocksOnAHouseCountDamageUntilTheGameEnds()
    {
        var hits = string.Concat(Enumerable.Repeat("hit HardingHouse\n", 9));
        var screen = Play("hit AlbertPouch\nwait 10\nhit HardingHouse\n" + hits + "wait 5");
        // The newline makes this match exactly $100 and not a larger sum such as $1000.
        Assert.Contains("HardingHouse: $100\n", screen);
        Assert.Contains("Helper: That's game!", screen);
        // (?s) lets . span lines, so this needs a second "Scene 1" line, which means the yard was
        // built again.
        Assert.Matches("(?s)Scene 1.*Scene 1", screen);
    }

    [Fact]
    public void ARockOnTheNeighbourEndsTheGameForBoth()
    {
        var screen = Play("wait 1.1\nhit Harding\nwait 5");
        Assert.Contains("Helper: Congradulations. Your neighbor is dead now.", screen);
        Assert.Matches("(?s)Scene 1.*Scene 1", screen);
    }
}
