/*
 * The tests play whole days through Game.Do lines as a player would, then read state back through
 * Find and GetComponent, or read what was printed through Output. Play resets both mouse buttons
 * and builds a fresh board for the given day, and Call gives the four clicks that patch cable 1
 * from a caller's socket to a callee. Host, Input and Time are static, so each test sees the clock
 * carried over from earlier tests and builds on a board that Play has just rebuilt.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps one board and one clock, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the player does over the four days, played on the example's board with the example's
/// commands.
/// </summary>
public class GameTests
{
    static Game Play(int day, params string[] lines)
    {
        // A test that stopped midway may have left a button down; each game starts with both up.
        Input.SetMouseButton(0, false);
        Input.SetMouseButton(1, false);
        Game game = new Game(day);
        Do(game, lines);
        return game;
    }

    /// <summary>
    /// Each string is one command line, run in order.
    /// </summary>
    static void Do(Game game, params string[] lines)
    {
        foreach (string line in lines) game.Do(line);
    }

    // What the game printed (logs, sounds and puffs) while the lines were played.
    static string Output(Game game, params string[] lines)
    {
        // The finally restores the real console even if a line throws, so later output is not lost
        // in the writer.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { Do(game, lines); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }

    /// <summary>
    /// Input jack into the ringing socket first, then output jack into the callee.
    /// </summary>
    static string[] Call(string socket, string callee) =>
        new[] { "click input1", "click " + socket, "click output1", "click " + callee };

    /// <summary>
    /// Throws NullReferenceException when no active object has the name, since Find then gives
    /// null.
    /// </summary>
    static T Get<T>(Game game, string name) => game.Find(name).GetComponent<T>();

    [Fact]
    public void DayOneRingsOnlyAfterSpaceAndLaterDaysRingAtOnce()
    {
        // On day 1 nothing rings before Space, even after 25 frames; in4 is the first caller of
        // day 1.
        Game game = Play(1, "wait 0.5");
        Assert.NotNull(game.Find("intro"));
        Assert.False(Get<outlet>(game, "in4").call.isPlaying);
        Do(game, "space", "wait 0.1");
        Assert.Null(game.Find("intro"));
        Assert.True(Get<outlet>(game, "in4").call.isPlaying);
        Assert.True(Get<outlet>(Play(2, "wait 0.1"), "in1").call.isPlaying);
    }

    [Fact]
    public void HeldJackFollowsTheMouseGoesHomeOnRightClickAndClicksOncePerPlug()
    {
        Game game = Play(1, "space", "click input1", "click George");
        jack plug = Get<jack>(game, "input1");
        Assert.True(plug.holdingJack);
        // The held jack follows the mouse: over George at (-5, -1) it sits at x = -5 and 1.1
        // below, at y = -2.1.
        Assert.Equal(-5, plug.transform.position.x);
        Assert.Equal(-1 - 1.1f, plug.transform.position.y, 4);
        game.Do("rclick");
        Assert.False(plug.holdingJack);
        // The right click sends the jack back to where Board put input1.
        Assert.Equal(new Vector3(-4, -3, 0), plug.transform.position);
        string heard = Output(game, "click input1", "click in4", "wait 1");
        Assert.Equal("jack plugged", plug.changeSprite.sprite.name);
        // One click is heard though the jack is both picked up and plugged in.
        Assert.Single(heard.Split('\n'), line => line.Contains("input1: click"));
    }

    [Fact]
    public void PullingAPlugPutsItInHandBreaksContactAndTheCallCanBeMadeAgain()
    {
        // Collection expression: Call's four lines are spread between "space" and the wait.
        Game game = Play(1, ["space", .. Call("in4", "Dorothy"), "wait 0.1"]);
        outlet caller = Get<outlet>(game, "in4");
        Assert.True(caller.inContact);
        Do(game, "click input1", "wait 0.1");
        Assert.True(Get<jack>(game, "input1").holdingJack);
        Assert.True(Get<gameManager>(game, "gameManager").holdingJack);
        Assert.False(caller.hasJack);
        Assert.False(caller.inContact);
        Assert.True(caller.calling);
        Do(game, "click in4", "wait 0.1");
        Assert.True(caller.inContact);
        Assert.False(caller.calling);
    }

    [Fact]
    public void RefusedPatchesStartNothing()
    {
        // An input jack does not go into the outgoing board, nor an output jack into the incoming one.
        Game game = Play(1, "space", "click input1", "click George", "rclick", "click output1", "click in4");
        Assert.False(Get<outlet>(game, "George").hasJack);
        Assert.False(Get<outlet>(game, "in4").hasJack);
        // An occupied socket refuses a second jack.
        Do(game, "rclick", "click input1", "click in4", "click input2", "click in4");
        // in4 keeps input1, and input2 stays in hand.
        Assert.Same(Get<jack>(game, "input1"), Get<outlet>(game, "in4").currentJack);
        Assert.True(Get<jack>(game, "input2").holdingJack);
        // The wrong callee starts no conversation, and the caller keeps asking.
        Do(game, "rclick", "click output1", "click George", "wait 0.5");
        Assert.Null(game.Find("convo4"));
        Assert.False(Get<outlet>(game, "in4").inContact);
        Assert.Equal("Can you connect me to Dorothy?", Get<Text>(game, "request").text);
    }

    [Fact]
    public void SocketRingsRedWhileCallingSteadyRedInContactGreyOtherwise()
    {
        Game game = Play(1, "space", "wait 0.1");
        outlet caller = Get<outlet>(game, "in4");
        // Only green, blue and alpha are checked, since the red blinks.
        Assert.Equal((0.2f, 0.2f, 1f), (caller.lightPic.color.g, caller.lightPic.color.b, caller.lightPic.color.a));
        Assert.True(caller.call.isPlaying);
        // A socket with no call shows half grey at half alpha.
        Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 0.5f), Get<outlet>(game, "in0").lightPic.color);
        Do(game, [.. Call("in4", "Dorothy"), "wait 0.1"]);
        Assert.Equal(new Color(1, 0.2f, 0.2f, 1), caller.lightPic.color);
        Assert.False(caller.call.isPlaying);
    }

    [Fact]
    public void CableRunsBetweenTheSocketsAndTellsTheCallerWhomItReaches()
    {
        Game game = Play(1, "space", "wait 0.1");
        LineRenderer cable = Get<LineRenderer>(game, "cable1");
        // Before any patch, the cable's far end is parked at (500, 500, 500).
        Assert.Equal(new Vector3(500, 500, 500), cable.GetPosition(1));
        Do(game, "click input1", "click in4");
        // With only input1 plugged, both ends lie on in4 at (3, 1, 0).
        Assert.Equal(new Vector3(3, 1, 0), cable.GetPosition(0));
        Assert.Equal(new Vector3(3, 1, 0), cable.GetPosition(1));
        Do(game, "click output1", "click Dorothy", "wait 0.1");
        // Dorothy's outlet is at (1, -1, 0), which is where the far end now lies.
        Assert.Equal(new Vector3(1, -1, 0), cable.GetPosition(1));
        Assert.Equal("Dorothy", Get<outlet>(game, "in4").connected);
        Assert.True(Get<outlet>(game, "in4").inContact);
        // The plug's own cable runs from the plug down to where it started, at y = -10.
        LineRenderer cord = Get<LineRenderer>(game, "output1");
        Assert.Equal(new Vector3(1, -1.5f, 1), cord.GetPosition(0));
        // x = -3 is output1's starting x from Board.
        Assert.Equal(new Vector3(-3, -10, 1), cord.GetPosition(1));
    }

    [Fact]
    public void AnsweringShowsTheRequestAndPatchingStartsTheConversation()
    {
        Game game = Play(1, "space", "click input1", "click in4", "wait 0.1");
        Assert.Equal("Can you connect me to Dorothy?", Get<Text>(game, "request").text);
        Do(game, "click output1", "click Dorothy", "wait 0.1");
        Assert.NotNull(game.Find("convo4"));
        Assert.Equal(string.Empty, Get<Text>(game, "request").text);
        Assert.False(Get<outlet>(game, "in4").calling);
    }

    [Fact]
    public void ConversationTypesOutThenEndsTheCall()
    {
        Game game = Play(1, ["space", .. Call("in4", "Dorothy"), "wait 0.5"]);
        fancyText convo = Get<fancyText>(game, "convo4");
        // The text typed so far, taken after 25 frames of the conversation.
        string before = convo.scriptRead.text;
        // A letter every three frames.
        game.Do("wait 0.06");
        Assert.Equal(convo.script.Substring(0, before.Length + 1), convo.scriptRead.text);
        Assert.False(convo.sendComplete);
        // Invariant formatting keeps a decimal point, as Do parses the seconds with the invariant
        // culture.
        game.Do(FormattableString.Invariant($"wait {(convo.script.Length - convo.currentLetter - 2) * 0.06f}"));
        Assert.True(convo.sendComplete);
        game.Do("wait 0.5");
        // Uses the implicit bool, which is false once the conversation object has been destroyed.
        Assert.False(convo);
        Assert.Equal(1, Get<gameManager>(game, "gameManager").currentCallTask);
    }

    [Fact]
    public void HoldingTheWarningLightShowsTheConversationWithItsSounds()
    {
        Game game = Play(1, ["space", .. Call("in4", "Dorothy"), "wait 0.5"]);
        Transform text = game.Find("convo4").transform;
        // Zero scale hides the text, so Look would not print it.
        Assert.Equal(0, text.localScale.x);
        // The light blinks red while the conversation runs.
        Assert.Equal(0, Get<SpriteRenderer>(game, "warningLight").color.g);
        string heard = Output(game, "hold warningLight", "wait 0.2");
        Assert.Equal(0.2f, text.localScale.x);
        Assert.Contains("warningLight: press", heard);
        heard = Output(game, "release", "wait 0.1");
        Assert.Equal(0, text.localScale.x);
        Assert.Contains("warningLight: release", heard);
        // With the conversation over, holding the light shows nothing, and moving the hold to the
        // directory sends the light its release sound.
        heard = Output(game, "wait 0.5", "hold warningLight", "hold directory", "wait 0.1");
        Assert.Equal(0, text.localScale.x);
        Assert.Contains("warningLight: release", heard);
    }

    // Each day's calls, as the socket that rings and the callee it wants.
    static readonly (string socket, string callee)[][] days =
    {
        new[] { ("in4", "Dorothy"), ("in2", "Mildred"), ("in5", "Charlie"), ("in3", "Charlie"), ("in0", "George") },
        new[] { ("in1", "Walter"), ("in1", "Charlie"), ("in3", "Dorothy"), ("in1", "Irene"), ("in4", "Dorothy") },
        new[] { ("in4", "Dorothy"), ("in0", "George"), ("in3", "Dorothy"), ("in3", "Walter") },
        new[] { ("in4", "Mildred"), ("in1", "Charlie") },
    };

    [Fact]
    public void EachDayCallsInItsOrderThenFadesIntoTheNextUntilTheGameEnds()
    {
        // One Game runs all four days, since each day's end loads the next one into it.
        Game game = Play(1, "space");
        for (int day = 1; day <= 4; day++)
        {
            Assert.Equal(day, game.day);
            gameManager manager = Get<gameManager>(game, "gameManager");
            foreach ((string socket, string callee) in days[day - 1])
            {
                game.Do("wait 0.1");
                // Exactly one socket is calling, and it is the one this call in the table expects.
                Assert.Equal(new[] { socket }, manager.setCalls.Where(c => c.calling).Select(c => c.name));
                int call = manager.currentCallTask;
                Do(game, [.. Call(socket, callee), "wait 0.1"]);
                // The warning light shows the conversation that has just started.
                Assert.True(Get<displayCon>(game, "warningLight").currentScript.isActiveAndEnabled);
                // Day 4's second call is in1's fourth, slot 15, the long last line, so the test
                // does not wait for it to end.
                if (day == 4 && call == 1) break;
                // 6 s, 300 frames, is enough for every other conversation to end and the next call
                // to start.
                game.Do("wait 6");
                Assert.Equal(call + 1, manager.currentCallTask);
            }
            // After 5 s the fade is past half way but the day has not changed; 6 s more loads the
            // next day, or ends the game after day 4.
            game.Do("wait 5");
            Assert.True(Get<Image>(game, "fade").color.a > 0.5f);
            Assert.False(game.over);
            game.Do("wait 6");
        }
        Assert.True(game.over);
    }

    [Fact]
    public void CalendarShowsTheDay()
    {
        // Day 3 shows the page named for day 3.
        Assert.Equal("calendar day 3", Get<SpriteRenderer>(Play(3, "wait 0.1"), "calendar").sprite.name);
    }

    [Fact]
    public void DirectorySlidesUpWhileHeldAndBackDown()
    {
        // 50 frames with the mouse held on the directory.
        Game game = Play(1, "hold directory", "wait 1");
        Transform book = game.Find("directory").transform;
        Assert.True(book.position.y > -1);
        Do(game, "release", "wait 1");
        Assert.True(book.position.y < -8);
    }

    [Fact]
    public void BackgroundPlaysItsSoundAndPuffAndBobs()
    {
        Game game = Play(1);
        // 500 frames, long enough for the background's sound and puff to print.
        string heard = Output(game, "wait 10");
        Assert.Contains("send Sound", heard);
        Assert.Contains("background: ambience", heard);
        Assert.Contains("background: puff", heard);
        Assert.NotEqual(5, game.Find("background").transform.position.y);
        // Background and head no longer sit at the heights Board gave them, 5 and 3.
        Assert.NotEqual(3, game.Find("head").transform.position.y);
    }
}
