// The start: reads typed lines ("SECONDS [KEY ...]", "click METHOD", "# comment") and prints what a player
// would see after each, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class program
{
    public static void Main(string[] args)
    {
        // Invariant culture makes every ToString("0.00") below print a dot as decimal mark,
        // whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        // The optional first argument is the build index to start at, 0 if none; a non-number
        // makes int.Parse throw.
        game.boot(args.Length > 0 ? int.Parse(args[0]) : 0);
        // Count of runtime.errors already printed; view prints only the rest and returns the new
        // count.
        int shown = 0;
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            // click needs exactly one method name; "click a b" falls through to the number parse,
            // fails it and gets the usage line.
            if (words[0] == "click" && words.Length == 2)
            {
                if (!game.click(words[1]))
                {
                    Console.WriteLine("no script here has " + words[1]);
                }
            }
            else if (float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                // The remaining words are the held keys: "0.5 a d" holds a and d for 30 frames.
                game.run(seconds, words.Skip(1).ToArray());
            }
            else
            {
                Console.WriteLine("type SECONDS [KEY ...], click METHOD or # comment");
                // Bad input skips the view, while a failed click still shows it.
                continue;
            }
            shown = view(shown);
        }
        if (Application.quitRequested)
        {
            Console.WriteLine("the game quit");
        }
    }

    // The scene and time, a line per object, then the script errors not yet shown.
    static int view(int shown)
    {
        // Time.time comes from the frame count, so it advances 1/60 s per frame run.
        Console.WriteLine("== scene " + SceneManager.GetActiveScene().buildIndex + " at " + Time.time.ToString("0.00") + " s");
        foreach (GameObject g in runtime.objects)
        {
            Vector3 p = g.transform.position;
            string text = "  " + g.name + " (" + p.x.ToString("0.00") + ", " + p.y.ToString("0.00") + ")";
            if (g.GetComponent<Rigidbody2D>() != null)
            {
                // Only a 180° turn about y gives rotation.y of ±1 (Euler(0, 180, 0) has y = sin
                // 90° = 1); any other rotation prints facing right.
                text += Math.Abs(g.transform.rotation.y) == 1 ? " facing left" : " facing right";
            }
            MonoBehaviour script = g.GetComponent<MonoBehaviour>();
            if (script != null)
            {
                // Adds each public primitive field declared on the first script's own class,
                // floats with up to two decimals, e.g. " x=2.5".
                text += string.Concat(script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsPrimitive).Select(f => string.Format(" {0}={1:0.##}", f.Name, f.GetValue(script))));
            }
            SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
            if (sprite != null)
            {
                // A rough colour test: green 0 reads red, otherwise red below 1 reads grey, else
                // white; a disabled sprite prints hidden.
                text += sprite.enabled ? " sprite " + (sprite.color.g == 0 ? "red" : sprite.color.r < 1 ? "grey" : "white") : " hidden";
            }
            Image image = g.GetComponent<Image>();
            text += image != null ? " fill " + image.fillAmount.ToString("0.000") : "";
            TextMeshProUGUI words = g.GetComponent<TextMeshProUGUI>();
            text += words != null ? " text alpha " + words.color.a : "";
            Camera camera = g.GetComponent<Camera>();
            text += camera != null ? " size " + camera.orthographicSize.ToString("0.00") : "";
            Animator animator = g.GetComponent<Animator>();
            if (animator != null && animator.triggers.Count > 0)
            {
                text += " animated " + string.Join(",", animator.triggers);
                // Triggers are cleared once shown, so each appears in one view only; played sounds
                // are not cleared and are listed again in every later view.
                animator.triggers.Clear();
            }
            AudioSource sound = g.GetComponent<AudioSource>();
            text += sound != null && sound.played.Count > 0 ? " played " + string.Join(",", sound.played) : "";
            Console.WriteLine(text);
        }
        foreach (string error in runtime.errors.Skip(shown))
        {
            Console.WriteLine("  script error: " + error);
        }
        return runtime.errors.Count;
    }
}
