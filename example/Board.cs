/*
 * Build makes every object through Make, whose GameObject constructor adds it to Host.objects, so
 * the board is whatever Host holds after the call, and Game.Load clears Host first. Creation order
 * matters because Host starts and updates behaviours in list order. The sixteen hidden
 * conversation texts are made once and shared: each incoming socket gets the GameObjects of its
 * own slots, and the warning light gets the whole fancyText array. Sockets, jacks and the callee
 * outlets sit at fixed grid positions that the tests check by value.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds a day's board in code, as loading that day's scene would: its objects, their components
/// and their inspector values.
/// </summary>
public static class Board
{
    /// <summary>
    /// One outgoing outlet per name, named after it, at x = -5 + 2i on y = -1, so George is at (-5,
    /// -1) and Dorothy, i = 3, at (1, -1).
    /// </summary>
    static readonly string[] callees = { "George", "Mildred", "Charlie", "Dorothy", "Walter", "Irene" };
    // The specScript slots each incoming socket holds as its currentConvo, in order.
    static readonly int[][] socketSlots =
    {
        new[] { 0, 1 }, new[] { 12, 13, 14, 15 }, new[] { 2 }, new[] { 3, 9, 10, 11 }, new[] { 4, 5, 6, 7 }, new[] { 8 }
    };

    public static void Build(int day)
    {
        // Made first, so the manager's behaviours get Start and Update ahead of every other object
        // in each frame.
        GameObject controller = Make("gameManager", 0, 0);
        controller.tag = "GameController";
        gameManager manager = controller.AddComponent<gameManager>();
        manager.day = day;
        manager.myOrder.AddRange(new[] { 0, 1, 2, 3, 4 });
        manager.displayRequest = Make("request", 0, 4).AddComponent<Text>();
        manager.fade = Make("fade", 0, 0).AddComponent<Image>();
        // Alpha 0 makes the fade fully clear when a day begins.
        manager.fade.color = new Color(0, 0, 0, 0);
        GameObject characters = Make("characters", 0, 0);
        characters.tag = "characters";
        characters.AddComponent<characterManager>();

        // Update runs in the order objects are made. The cables come between the manager and the
        // conversations, so a call stays in contact while its conversation ends.
        for (int pair = 1; pair <= 3; pair++)
        {
            // Pair 1 puts input1 at (-4, -3) and output1 at (-3, -3); each pair sits 2 units to
            // the right of the last.
            connector cable = Make("cable" + pair, 0, 0).AddComponent<connector>();
            cable.gameObject.AddComponent<LineRenderer>();
            cable.jack1 = Jack("input" + pair, -6 + 2 * pair, -3);
            cable.jack2 = Jack("output" + pair, -5 + 2 * pair, -3);
        }

        // Index i here is the slot number used in socketSlots, where each of 0 to 15 appears
        // exactly once.
        fancyText[] convos = new fancyText[16];
        for (int i = 0; i < convos.Length; i++)
        {
            GameObject convo = Make("convo" + i, 0, 2);
            // Inactive, so Find and the Update loop skip it until something activates it.
            convo.SetActive(false);
            // Placeholder dialogue; the last day's final line outlasts the ten-second fade.
            convo.AddComponent<Text>().text = i == 15
                ? string.Concat(Enumerable.Repeat("Placeholder dialogue of the last call, on and on. ", 6))
                : "Placeholder dialogue " + i + ": hello, is that you? Yes, thank you, goodbye.";
            convos[i] = convo.AddComponent<fancyText>();
        }

        GameObject incoming = Make("incomingBoard", 0, 1);
        // ToArray runs the lambda here, so the six sockets are made now, after the conversations;
        // socket i sits at x = -5 + 2i, putting in4 at (3, 1).
        manager.setCalls = socketSlots.Select((slots, i) =>
        {
            GameObject socket = Make("in" + i, -5 + 2 * i, 1, incoming);
            Sound(socket, "ring", 2);
            outlet caller = socket.AddComponent<outlet>();
            caller.lightPic = socket.AddComponent<SpriteRenderer>();
            // For example in1 gets convos 12, 13, 14 and 15, in that order.
            caller.currentConvo = slots.Select(slot => convos[slot].gameObject).ToArray();
            return caller;
        }).ToArray();
        GameObject outgoing = Make("outgoingBoard", 0, -1);
        for (int i = 0; i < callees.Length; i++)
        {
            // Callee outlets get no sprite or sound, only the outlet.
            Make(callees[i], -5 + 2 * i, -1, outgoing).AddComponent<outlet>();
        }

        GameObject warning = Make("warningLight", 6, 3);
        warning.AddComponent<SpriteRenderer>();
        displayCon display = warning.AddComponent<displayCon>();
        display.holdDown = Sound(warning, "press", 0.3f);
        display.holdUp = Sound(warning, "release", 0.3f);
        // The same array as the sockets use, so index i is the same conversation here and there.
        display.specScript.AddRange(convos);

        GameObject calendar = Make("calendar", 6, 0);
        calendar.AddComponent<SpriteRenderer>();
        controlCalendar pages = calendar.AddComponent<controlCalendar>();
        // Blank sprites named by day, so a test can tell the shown page by its sprite name.
        pages.day1 = Placeholder("calendar day 1");
        pages.day2 = Placeholder("calendar day 2");
        pages.day3 = Placeholder("calendar day 3");
        pages.day4 = Placeholder("calendar day 4");

        GameObject book = Make("directory", 0, 0);
        // Set apart from the grid, below and in front of the board; the tests expect it above y =
        // -1 while held and back below -8 after release.
        book.transform.position = new Vector3(-3.5f, -8.9f, -8);
        book.AddComponent<directory>();

        // Only day 1 gets the intro text.
        if (day == 1)
        {
            GameObject intro = Make("intro", 0, 0);
            intro.AddComponent<Text>().text = "Your first day on the switchboard. Press Space to begin.";
            intro.AddComponent<disappearText>();
        }

        GameObject background = Make("background", 0, 5);
        Sound(background, "ambience", 3);
        ParticleSystem puff = background.AddComponent<ParticleSystem>();
        puff.clip = "puff";
        puff.length = 1;
        background.AddComponent<backgroundAnimation>().puff = puff;
        Make("head", -6, 3).AddComponent<headBob>();
    }

    static jack Jack(string name, float x, float y)
    {
        GameObject plug = Make(name, x, y);
        // "input2" gives the tag "input", any other name "output".
        plug.tag = name.StartsWith("input") ? "input" : "output";
        plug.AddComponent<SpriteRenderer>();
        Sound(plug, "click", 0.2f);
        plug.AddComponent<LineRenderer>();
        plug.AddComponent<drawConnection>().plug = plug;
        jack component = plug.AddComponent<jack>();
        // The names let a test read which sprite the jack shows.
        component.plugged = Placeholder("jack plugged");
        component.notPlugged = Placeholder("jack not plugged");
        return component;
    }

    /// <summary>
    /// Every object starts at z = 0; a null parent leaves it at the root through the ?. operator.
    /// </summary>
    static GameObject Make(string name, float x, float y, GameObject parent = null)
    {
        GameObject made = new GameObject(name);
        made.transform.position = new Vector3(x, y, 0);
        made.transform.parent = parent?.transform;
        return made;
    }

    /// <summary>
    /// The clip is only a name and the length a time in seconds.
    /// </summary>
    static AudioSource Sound(GameObject on, string clip, float length)
    {
        AudioSource sound = on.AddComponent<AudioSource>();
        sound.clip = clip;
        sound.length = length;
        return sound;
    }

    // Missing art: a blank sprite that only has a name.
    static Sprite Placeholder(string name) => new Sprite { name = name };
}
