// The host's part of the game: the build settings (four scenes), the prefabs, and frames run with keys held.
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class game
{
    /// <summary>
    /// Prefabs built once by the static constructor and handed to the scene builders below: the
    /// shots and specials to each fighter's gun and player script, the bottle, bomb, rifle and
    /// dragon to the arena's eventthing, and block and dragonshot to the dragon prefab.
    /// </summary>
    static readonly GameObject shot1, shot2, special1, special2, block, dragonshot, bottle, rifle, bomb, dragon;

    /// <summary>
    /// block and dragonshot must be built before the dragon object, which keeps references to them,
    /// and the scene builders are registered last, after every prefab exists.
    /// </summary>
    static game()
    {
        shot1 = flying<gunpowderp1>("gunpowder1", 7, 0.3f);
        shot2 = flying<gunpowderp2>("gunpowder2", 7, 0.3f);
        special1 = flying<playerbig1>("playerbig1", 7, 1);
        special2 = flying<playerbig2>("playerbig2", 7, 1);
        block = flying<eventblock>("eventblock", 0, 0.8f);
        dragonshot = flying<enemyattack>("enemyattack", 9, 0.6f);
        bottle = falling<healthup>("healthup");
        rifle = falling<gun>("Ak47");

        // The bomb gets two solid colliders, a 1×1 box and a 0.8×1 capsule, and a radius 3
        // trigger, so its trigger overlaps reach objects about 3 units around it while the solids
        // rest on the ground.
        GameObject b = make("boob", 0, 0, 9, "boob");
        b.AddComponent<Rigidbody2D>();
        box(b, 1, 1);
        b.AddComponent<CapsuleCollider2D>().size = new Vector2(0.8f, 1);
        CircleCollider2D blast = b.AddComponent<CircleCollider2D>();
        blast.radius = 3;
        blast.isTrigger = true;
        b.AddComponent<Animator>();
        b.AddComponent<boob>();
        bomb = runtime.prefab(b);

        GameObject d = make("enemydragon", 0, 0, 9, "dragon");
        d.AddComponent<Rigidbody2D>();
        box(d, 2, 2);
        d.AddComponent<SpriteRenderer>();
        d.AddComponent<Animator>();
        enemydragon e = d.AddComponent<enemydragon>();
        e.block = block;
        e.enemyattack = dragonshot;
        dragon = runtime.prefab(d);

        SceneManager.scenes.AddRange(new System.Action[] { menu, training1, training2, arena });
    }

    // Starts the game at that scene.
    public static void boot(int buildIndex)
    {
        runtime.boot(buildIndex);
    }

    // Holds the keys for that long, pressed on the first frame.
    public static void run(float seconds, params string[] keys)
    {
        // Keys are pressed once, then the frame count is seconds over the frame time, rounded:
        // with 1/60 s frames, 1 s runs 60 frames and 0.01 s runs 1, while 0.005 s rounds to 0 and
        // runs none. The loop stops early once the game asks to quit.
        runtime.press(keys);
        for (int i = (int)System.Math.Round(seconds / Time.deltaTime); i > 0 && !Application.quitRequested; i--)
        {
            runtime.frame();
        }
    }

    // A menu button: calls that public method on the scene's script that has it, then runs a frame.
    public static bool click(string method)
    {
        // Each object in runtime.objects is checked only through its first MonoBehaviour, so a
        // second script on the same object is never found; the method must be public, an instance
        // method and declared on that script's own class, not inherited. The first match in object
        // order wins.
        MonoBehaviour target = runtime.objects.Select(g => g.GetComponent<MonoBehaviour>()).FirstOrDefault(s => s != null && s.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (target == null)
        {
            return false;
        }
        runtime.send(target, method);
        // Exactly one frame runs, since Time.deltaTime divided by itself is 1.
        run(Time.deltaTime);
        return true;
    }

    static void menu()
    {
        make("start", 0, 1).AddComponent<helpmeau>();
        make("quit", 0, -1).AddComponent<quizgame>();
    }

    static void training1()
    {
        // The 16 wide floor spans x -8 to 8, with the fighter at its middle.
        floor(16);
        fighter(1, 0);
        make("training", 0, 0).AddComponent<player1help>();
    }

    static void training2()
    {
        floor(16);
        fighter(2, 0);
        make("training", 0, 0).AddComponent<player2help>();
    }

    static void arena()
    {
        GameObject sound = make("SoundManager", 0, 0);
        sound.AddComponent<AudioSource>();
        sound.AddComponent<SoundManager>();
        floor(40);
        fighter(1, -3);
        fighter(2, 3);
        // Euler(0, 180, 0) turns player2 about y, so its weapon, shield and gun, placed at
        // positive local x, stand on its left in world space, toward player1 at x -3; program
        // prints it as facing left.
        GameObject.Find("player2").transform.localRotation = Quaternion.Euler(0, 180, 0);

        GameObject view = make("Main Camera", 0, 1);
        // make put the camera at (0, 1, 0); only z changes here, to -10.
        view.transform.localPosition = new Vector3(0, 1, -10);
        view.AddComponent<Camera>().orthographicSize = 9.6f;
        cameramove follow = view.AddComponent<cameramove>();
        follow.player1_position = GameObject.Find("player1").transform;
        follow.player2_position = GameObject.Find("player2").transform;
        make("winner", 0, 4).AddComponent<TextMeshProUGUI>();
        bar<player1health, player1healthpause>(1, -6);
        bar<player2health, player2healthpause>(2, 6);

        eventthing director = make("eventthing", 0, 0).AddComponent<eventthing>();
        director.blood_bottle = bottle;
        director.boob = bomb;
        director.Ak47 = rifle;
        director.dragonob = dragon;

        // The 40 wide floor ends at x ±20, so a 3 wide belt centred at ±18.5 covers 17 to 20 at
        // each end; cbleft goes on the right end and cbright on the left.
        conveyor<cbleft>(18.5f);
        conveyor<cbright>(-18.5f);
        move shuttle = platform("move", -17).AddComponent<move>();
        // The move platform's end markers sit at x -17 and -14.5, the moveableplatform's at -9.5
        // and -7, all at the platforms' height y 6.
        shuttle.left = make("moveleft", -17, 6).transform;
        shuttle.right = make("moveright", -14.5f, 6).transform;
        moveableplatform other = platform("moveableplatform", -7).AddComponent<moveableplatform>();
        other.left = make("moveableplatformleft", -9.5f, 6).transform;
        other.right = make("moveableplatformright", -7, 6).transform;
        GameObject spring = make("spring", -12, 0.2f);
        // The spring's 0.4 tall trigger centred at y 0.2 spans 0 to 0.4, resting on the floor top.
        box(spring, 1, 0.4f, true);
        spring.AddComponent<spingmove>();
    }

    static GameObject make(string name, float x, float y, int layer = 0, string tag = "Untagged", Transform parent = null)
    {
        GameObject g = new GameObject(name);
        g.layer = layer;
        g.tag = tag;
        // parent is set before localPosition, so x and y are taken relative to the parent; the
        // GameObject constructor has already added the object to the active scene.
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, 0);
        return g;
    }

    static BoxCollider2D box(GameObject g, float width, float height, bool trigger = false, float above = 0)
    {
        BoxCollider2D c = g.AddComponent<BoxCollider2D>();
        c.size = new Vector2(width, height);
        c.isTrigger = trigger;
        // above is the collider's y offset from the object's centre; the x offset stays 0.
        c.offset = new Vector2(0, above);
        return c;
    }

    // The ground: its top at y 0, its ends open.
    static void floor(float width)
    {
        // Layer 6 is shared with the conveyors and the platforms.
        box(make("floor", 0, -0.5f, 6), width, 1);
    }

    // A fighter standing on the floor, with its melee, shield and gun in front of it.
    static void fighter(int n, float x)
    {
        // The 2 tall box centred at y 1 puts the fighter's feet at y 0, on the floor top.
        GameObject p = make("player" + n, x, 1, 8, "Player");
        p.AddComponent<Rigidbody2D>();
        box(p, 1, 2);
        p.AddComponent<Animator>();
        p.AddComponent<SpriteRenderer>();
        // Weapon 0.9 ahead and 0.8×1, shield 0.8 ahead and 0.6×2; the gun child sits 1.2 ahead
        // with a sprite but no collider.
        GameObject weapon = part(p, "weaponp" + n, 0.9f, 0.8f, 1);
        GameObject shield = part(p, "shieldp" + n, 0.8f, 0.6f, 2);
        GameObject gun = make("player" + n + "gun", 1.2f, 0, 7, "Untagged", p.transform);
        gun.AddComponent<SpriteRenderer>();
        // Any n other than 1 gets player 2's scripts and shot prefab.
        if (n == 1)
        {
            p.AddComponent<player1>().big = special1;
            weapon.AddComponent<player1attack>();
            shield.AddComponent<player1shield>();
            gun.AddComponent<player1gun>().gunpowder = shot1;
        }
        else
        {
            p.AddComponent<player2>().big = special2;
            weapon.AddComponent<player2attack>();
            shield.AddComponent<player2shield>();
            gun.AddComponent<player2gun>().gunpowder = shot2;
        }
    }

    // A child on the attack layer with its own trigger, animator and sprite.
    static GameObject part(GameObject fighter, string name, float ahead, float width, float height)
    {
        GameObject g = make(name, ahead, 0, 7, "Untagged", fighter.transform);
        PolygonCollider2D c = g.AddComponent<PolygonCollider2D>();
        // The four corners form a width × height rectangle centred on the child.
        c.points = new Vector2[] { new Vector2(-width / 2, -height / 2), new Vector2(width / 2, -height / 2), new Vector2(width / 2, height / 2), new Vector2(-width / 2, height / 2) };
        c.isTrigger = true;
        g.AddComponent<Animator>();
        g.AddComponent<SpriteRenderer>();
        return g;
    }

    static void bar<T, U>(int n, float x) where T : MonoBehaviour, new() where U : MonoBehaviour, new()
    {
        // Both images share x and y 9 and differ only by script: T on player{n}blood, U on
        // player{n}bloodpause.
        GameObject blood = make("player" + n + "blood", x, 9);
        blood.AddComponent<Image>();
        blood.AddComponent<T>();
        GameObject trail = make("player" + n + "bloodpause", x, 9);
        trail.AddComponent<Image>();
        trail.AddComponent<U>();
    }

    static void conveyor<T>(float x) where T : MonoBehaviour, new()
    {
        // The object is named after the script type, e.g. cbleft.
        GameObject belt = make(typeof(T).Name, x, 0.25f, 6);
        box(belt, 3, 0.5f, true);
        belt.AddComponent<T>();
    }

    // A solid ledge with a trigger over its top for riders.
    static GameObject platform(string name, float x)
    {
        GameObject g = make(name, x, 6, 6);
        // The solid 3×0.4 box spans y 5.8 to 6.2; the trigger, 0.6 tall and offset 0.3, spans 6.0
        // to 6.6, covering the solid's top and a rider standing on it.
        box(g, 3, 0.4f);
        box(g, 3, 0.6f, true, 0.3f);
        return g;
    }

    // A prefab of one trigger and its script.
    static GameObject flying<T>(string name, int layer, float size) where T : MonoBehaviour, new()
    {
        // No body and no solid collider: one square trigger, size wide, on the given layer.
        GameObject g = make(name, 0, 0, layer);
        box(g, size, size, true);
        g.AddComponent<T>();
        return runtime.prefab(g);
    }

    // A prefab that falls and lands, with a trigger to pick it up.
    static GameObject falling<T>(string name) where T : MonoBehaviour, new()
    {
        GameObject g = make(name, 0, 0);
        // The solid 0.6 box lands on solids, and the larger 0.8 trigger around it lets a fighter
        // overlap the item while the solid keeps it standing.
        g.AddComponent<Rigidbody2D>();
        box(g, 0.6f, 0.6f);
        box(g, 0.8f, 0.8f, true);
        g.AddComponent<T>();
        return runtime.prefab(g);
    }
}
