// The host in place of the Unity player: builds the scenes in code, plays steps from typed keys, prints the screen.
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Static references to the scene Build makes, read by Screen and by the tests through using static
/// Game. Only building scene 1 replaces player, inv, counter, stove and table, so in scenes 0 and 2
/// they still point at the last kitchen; buttons and parts are cleared for every scene.
/// </summary>
public static class Game
{
    public static int scene;
    public static Dictionary<string, Action> buttons = new();
    public static GameObject player;
    public static inventorysystem inv;
    public static scorecounter counter;
    public static cookorserve stove;
    public static burgertable1 table;
    public static List<componentHealth> parts = new();
    public static TMP_Text finalscore;
    /// <summary>
    /// The index in this list is the item number a hand holds, so Screen can print inv.lefthanditem
    /// and inv.righthanditem as names; 0 is an empty hand.
    /// </summary>
    static readonly string[] items = "empty,tool 1,tool 2,raw patty,buns,cooked patty,burger,tool 7,tool 8".Split(',');

    public static void Main()
    {
        Open(0);
        Console.WriteLine(Screen());
        // ReadLine gives null at the end of input, which ends the loop; each line prints the
        // screen after it is played.
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine(Play(line));
    }

    public static void Open(int index)
    {
        // build has to be set before Load, because Load calls it to fill the cleared scene.
        Engine.build = Build;
        Engine.Load(index);
    }

    // A button's name clicks it; else the keys are held for the seconds given, or one step.
    public static string Play(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Played counts are reset here so that Screen lists only the sounds played during this
        // line.
        Engine.All<AudioSource>().ForEach(sound => sound.played = 0);
        // A click runs before stepping, and the loop below still runs at least one step
        // afterwards.
        if (words.Length == 1 && buttons.TryGetValue(words[0], out var click))
            click();
        // seconds is the largest number in the line, or 0 when there is none; non-numbers count as
        // 0, so a negative number never goes below 0. With a step of 0.02, "d 1" gives 1 s and 50
        // steps, "a 0.5" gives 25 steps, and "q" gives 0, so one step.
        var seconds = words.Select(w => float.TryParse(w, out var s) ? s : 0).DefaultIfEmpty().Max();
        // Every word that is not a number is held as a key, including a button name when it is not
        // alone on the line.
        var keys = words.Where(w => !float.TryParse(w, out _)).ToHashSet();
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / Engine.step)); i++)
            Engine.Step(keys);
        // Clearing held means the first step of the next line sees no keys from before, so
        // repeating "q" counts as a fresh press for GetKeyDown.
        Engine.held = new();
        return Screen();
    }

    static string Screen()
    {
        // finalscore is set only when scene 2 is built, so it is read only in that scene.
        if (scene != 1)
            return (scene == 2 ? "game over, score " + finalscore.text : "menu") + " | buttons: " + string.Join(" ", buttons.Keys);
        var box = player.GetComponent<Collider2D>();
        // Names the trigger boxes the player overlaps, such as a rack or the stove, so a line
        // shows what "q" or "e" would act on.
        var at = Engine.All<Collider2D>().Where(c => c != box && c.isTrigger && box.IsTouching(c)).Select(c => c.gameObject.name);
        return $"x {box.position.x:0.0} y {box.position.y:0.0} facing {(player.GetComponent<SpriteRenderer>().flipX ? "left" : "right")}"
            + $" at {string.Join(", ", at.DefaultIfEmpty("nothing"))} | left {items[inv.lefthanditem]}, right {items[inv.righthanditem]}"
            + $" | score {counter.scoretext.text}\nstove {stove.timer.timeslider.value}{(stove.burgerdone ? " done" : "")}"
            + $" | table{(Equals(table.burgertable["hasBuns"], true) ? " buns" : "")}{(Equals(table.burgertable["hasBeef"], true) ? " beef" : "")}"
            + $" | power {string.Join(" ", parts.Select(p => p.itemkey + ":" + p.HP))} | sounds: {string.Join(", ", Engine.All<AudioSource>().Where(s => s.played > 0).Select(s => s.gameObject.name))}";
    }

    static void Build(int index)
    {
        scene = index;
        buttons.Clear();
        parts.Clear();
        // Scenes 0 and 2 get only a goplace button. In the menu, "play" goes to place 1, the
        // kitchen; on the game-over screen, "menu" goes to place 0.
        if (index != 1)
        {
            if (index == 2)
                new GameObject("final score").AddComponent<loadscore>().scoretext = finalscore = new GameObject("text").AddComponent<TMP_Text>();
            var go = new GameObject("button").AddComponent<goplace>();
            go.place = index == 0 ? 1 : 0;
            buttons[index == 0 ? "play" : "menu"] = go.dothing;
            buttons["quit"] = go.otherthing;
            return;
        }
        // The ground is centred at x 11 and y -0.5 with a height of 1 and a width of 40, so its
        // top is y 0 and it runs from x -9 to 31. Layer 8 matches groundLayer's mask 1 << 8.
        Box("ground", 11, -0.5f, 40).layer = 8;
        player = Box("Player", 0);
        // At this point only the ground and the player exist, so only they become solid; every box
        // made later stays a trigger.
        Engine.All<Collider2D>().ForEach(c => c.isTrigger = false);   // the ground and the player are solid
        var move = player.AddComponent<playercontroller>();
        move.Player = player.AddComponent<Rigidbody2D>();
        move.PlayerFlipper = player.AddComponent<SpriteRenderer>();
        move.PLayer = player.AddComponent<Animator>();
        // The ground check sits half a unit below the player's centre, at its feet, which is y 0
        // when standing.
        move.groundCheck = new Transform { parent = player.transform, localPosition = new(0, -0.5f) };
        move.groundLayer.value = 1 << 8;
        move.movespeed = 2;

        inv = new GameObject("hands").AddComponent<inventorysystem>();
        inv.lefthand = inv.gameObject.AddComponent<Animator>();
        inv.righthand = inv.gameObject.AddComponent<Animator>();
        counter = new GameObject("score").AddComponent<scorecounter>();
        counter.scoretext = counter.gameObject.AddComponent<TMP_Text>();

        // A box 6 high centred at y 3 reaches from the floor to y 6, and it spans x -2.5 to -1.5,
        // so the player at x 0 does not touch it.
        var ladder = Box("ladder", -2, 3, 1, 6).AddComponent<ladder>();
        ladder.Player = move.Player;
        ladder.Ladder = ladder.gameObject.GetComponent<Collider2D>();
        ladder.PlayerC = player.GetComponent<Collider2D>();
        ladder.climbingSpeed = 2;

        // The patty rack at x 2 gives item 3 and the buns rack at x 4 gives item 4.
        Rack("patty rack", 2, 3);
        Rack("buns rack", 4, 4);
        stove = Box("stove", 6).AddComponent<cookorserve>();
        stove.inv = inv;
        stove.counter = counter;
        var timer = stove.timer = stove.gameObject.AddComponent<cookbef>();
        timer.script = stove;
        timer.cookTime = 5;
        timer.timeslider = stove.gameObject.AddComponent<Slider>();
        table = Box("burger table", 8).AddComponent<burgertable1>();
        table.inv = inv;
        table.burgertable = table.gameObject.AddComponent<Animator>();
        foreach (var tool in new[] { 1, 2, 7, 8 })
        {
            // parts.Count grows by one each pass, so the tool racks stand at x 10, 14, 18 and 22,
            // and each part stands 2 to the right of its rack, at 12, 16, 20 and 24.
            var x = 10 + 4 * parts.Count;
            Rack("tool " + tool + " rack", x, tool);
            var part = Box("part " + tool, x + 2).AddComponent<componentHealth>();
            part.itemkey = tool;
            part.inv = inv;
            part.scene = 2;
            part.self = part.gameObject.AddComponent<Animator>();
            part.broke = Sound(part, "broke");
            part.fix = Sound(part, "fix");
            part.beep = Sound(part, "beep");
            parts.Add(part);
        }
    }

    /// <summary>
    /// Each sound gets its own object named after the part, for example "part 1 broke", which is
    /// the name Screen prints.
    /// </summary>
    static AudioSource Sound(Component part, string name) => new GameObject(part.gameObject.name + " " + name).AddComponent<AudioSource>();

    static void Rack(string name, float x, int item)
    {
        var rack = Box(name, x).AddComponent<enableOnInteract>();
        rack.itemkey = item;
        rack.inv = inv;
    }

    // An object with a trigger box; the floor's top is at y 0.
    static GameObject Box(string name, float x, float y = 0.5f, float width = 1, float height = 1)
    {
        var box = new GameObject(name);
        box.transform.localPosition = new(x, y);
        var collider = box.AddComponent<Collider2D>();
        collider.size = new(width, height);
        collider.isTrigger = true;
        return box;
    }
}
