/*
 * Plays the example's two scenes through SceneManager.Run, feeding one line of keys a frame, and
 * captures everything written to the console into a buffer. Play swaps Console.Out before each
 * run, so Lines and Picture read only the latest run. Keys hands out frames lazily, so a frame
 * generator such as Code can read the buffer and assert between frames while the loop is still
 * running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine.SceneManagement;
using Xunit;

// Plays the example's two scenes through the stand-in's frame loop, a line of keys a frame, and
// reads what is drawn and logged.
public class GameTests
{
    StringWriter screen;

    // The frames are read one by one as the loop asks, so a sequence of them may look at the screen.
    class Keys(IEnumerable<string> frames) : TextReader
    {
        IEnumerator<string> next = frames.GetEnumerator();

        /// <summary>
        /// Returning null after the last frame is what ends the frame loop.
        /// </summary>
        public override string ReadLine() => next.MoveNext() ? next.Current : null;
    }

    string[] Play(params IEnumerable<string>[] frames)
    {
        Console.SetOut(screen = new StringWriter());
        SceneManager.Run(new Keys(frames.SelectMany(f => f)), Scenes.Menu, Scenes.Game);
        return Lines();
    }

    string[] Lines() => screen.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);

    /// <summary>
    /// Drawn lines carry coordinates in parentheses; log lines such as "New Combination" or the key
    /// digits do not.
    /// </summary>
    string Picture() => Lines().Last(line => line.Contains('('));

    static IEnumerable<string> Times(int count, string keys) => Enumerable.Repeat(keys, count);

    /// <summary>
    /// Counts entries drawn under that name, since each is written as the name followed by "(".
    /// </summary>
    static int Count(string picture, string name) => Regex.Matches(picture, name + @"\(").Count;

    [Fact]
    public void ReturnOpensTheGameAndEscapeQuits()
    {
        Assert.Contains(Play(["Return"]), line => line.StartsWith("1 Player(0.0,0.0)"));
        // The test expects Escape on the first frame to end the run before Return is read, so no
        // picture ever shows Player.
        Assert.DoesNotContain(Play(["Escape", "Return", ""]), line => line.Contains("Player"));
    }

    [Fact]
    public void ArrowsMoveThePlayerBySpeedASecond()
    {
        // At timeScale 1, deltaTime is 1/60, so 60 frames at speed 3 move x by -3, and 30 frames
        // move y by -1.5.
        Play(["Return"], Times(60, "LeftArrow"), Times(30, "DownArrow"));
        Assert.Contains(" Player(-3.0,-1.5) ", Picture());
    }

    [Fact]
    public void EnemiesChaseThePlayerAndComeInAtRespawnPoints()
    {
        string[] lines = Play(["Return"], Times(200, ""));
        // Frame 2 is the first frame that runs Update, with one enemy at the prefab's position.
        Assert.Contains(lines, line => line.StartsWith("2 ") && Count(line, "Enemy") == 1 && line.Contains("Enemy(4.0,3.0)"));
        // (4,3) is 5 from the player at the origin; one second at speed 1 leaves 4, which is 0.8
        // of (4,3).
        Assert.Contains(lines, line => line.Contains("Enemy(3.2,2.4)"));
        string second = lines.First(line => Count(line, "Enemy") == 2);
        Assert.Matches(@"Enemy\(.*Enemy\(-?4\.0,-3\.0\)", second);
    }

    [Fact]
    public void ContactTakesTheEnemyAndALifeWithAnExplosion()
    {
        string hit = Play(["Return"], Times(300, "")).First(line => Count(line, "Life") == 2);
        Assert.Contains("Explosion(0.2,0.2)", hit);
        Assert.Equal(1, Count(hit, "Enemy"));
    }

    [Fact]
    public void ThirdHitEndsTheGameAndStopsTime()
    {
        string[] pictures = Play(["Return"], Times(700, ""), Times(30, "RightArrow")).Where(line => line.Contains('(')).ToArray();
        Assert.Contains("End(", pictures[^1]);
        Assert.Equal(0, Count(pictures[^1], "Life"));
        Assert.Equal(1, Count(pictures[^2], "Life"));
    }

    [Fact]
    public void ReturnAfterGameOverGoesToTheMenuWithTimeRunning()
    {
        string[] lines = Play(["Return"], Times(700, ""), ["Return", "Return"], Times(60, "RightArrow"));
        Assert.Contains(lines, line => line.EndsWith(" Menu(0.0,0.0)"));
        Assert.Contains(" Player(3.0,0.0) ", Picture());
    }

    [Fact]
    public void RInANewSlotCyclesFromTheSymbolItShows()
    {
        Play(["Return", "R", "R", "F", "R"]);
        foreach (string slot in new[] { "-1.0", "0.0", "1.0" })
        {
            Assert.Single(Regex.Matches(Picture(), @"Symbol\d\(" + slot + @",-4\.0\)"));
        }
        Assert.Contains("Symbol2(0.0,-4.0)", Picture());
    }

    [Fact]
    public void MatchingCodeBlastsTheEnemiesNearThePlayer()
    {
        Play(Code());
    }

    // Waits for the first enemy to come within ratio of the player, reads the key from the log, sets
    // the code one symbol off in slot 0 (slot s shows symbol s at the start), then mends it.
    IEnumerable<string> Code()
    {
        foreach (string keys in Times(200, "").Prepend("Return"))
        {
            yield return keys;
        }
        string[] lines = Lines();
        // The three lines after the last "New Combination" log are read as the key's digits.
        int[] key = lines.Skip(Array.LastIndexOf(lines, "New Combination") + 1).Take(3).Select(int.Parse).ToArray();
        // From symbol 1, (key[1]+3)%4 presses reach key[1]: for key[1]=0, three presses go 1, 2,
        // 3, 0.
        foreach (string keys in Times((key[0] + 1) % 4, "R").Append("F").Concat(Times((key[1] + 3) % 4, "R"))
            .Append("F").Concat(Times((key[2] + 2) % 4, "R")).Append("Space"))
        {
            yield return keys;
        }
        Assert.Single(Lines(), line => line == "New Combination");
        Assert.DoesNotContain("Pulse(", Picture());
        Assert.Equal(2, Count(Picture(), "Enemy"));
        // Three more presses take slot 0 from key[0]+1 to key[0]+4, which is key[0] mod 4.
        foreach (string keys in new[] { "F", "R", "R", "R", "Space" })
        {
            yield return keys;
        }
        Assert.Equal(2, Lines().Count(line => line == "New Combination"));
        Assert.Contains("Pulse(", Picture());
        Assert.Contains("Explosion(", Picture());
        Assert.Equal(1, Count(Picture(), "Enemy"));
    }
}
