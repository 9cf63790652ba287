// The start: it does the Unity player's part (scenes, frames, input, collisions) for src/Assets.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

public class Program
{
    /// <summary>
    /// Reads one command per line until input ends, applies it, runs frames, then prints every Text
    /// and Slider as "name: value", so each command gives one printout.
    /// </summary>
    public static void Main()
    {
        // The stub LoadScene clears the engine and then calls build, so build has to be set before
        // the first load.
        SceneManager.build = Build;
        SceneManager.LoadScene(0);
        while (ReadLine()?.Split(' ') is string[] word)
        {
            // Only "wait" takes time; any other command gets zero seconds, which the do loop below
            // still turns into one frame.
            double seconds = word[0] == "wait" ? Number(word[1]) : 0;
            switch (word[0])
            {
                case "play":
                    // This works only while scene 0 is up: once its Play object is gone, Find
                    // returns null and this line throws.
                    GameObject.Find("Play").GetComponent<LoadScene>().Load();
                    break;
                case "scroll":
                    // Scroll and click last one frame, because Engine.Frame resets both inputs at
                    // its end.
                    Input.mouseScrollDelta = new Vector2(0, Number(word[1]));
                    break;
                case "click":
                    Input.mousePosition = new Vector2(Number(word[1]), Number(word[2]));
                    Input.mouseButtonDown = true;
                    break;
                case "hit":
                    // Picks the newest rock lying exactly on the pouch of the player in turn, for
                    // example at (-10, 5) on Albert's turn; Last throws if no rock is there.
                    var spawn = GameObject.Find((Switch.Albertsturn ? "Albert" : "Harding") + "Pouch").transform.position;
                    Engine.Collide(Object.FindObjectsOfType<RockDie>().Last(r => r.transform.position == spawn).gameObject, GameObject.Find(word[1]));
                    break;
            }
            do
            {
                Engine.Frame(0.02);
            }
            while ((seconds -= 0.02) > 1e-6);
            foreach (var shown in Object.FindObjectsOfType<Behaviour>().Where(b => b is Text or Slider))
            {
                // The ?? binds looser than +, so a Text whose text is null prints as an empty
                // value.
                WriteLine(shown.gameObject.name + ": " + ((shown as Text)?.text ?? (shown as Slider)?.value + ""));
            }
        }
    }

    /// <summary>
    /// Invariant culture parses "0.9" the same on any machine; text that is not a number throws.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    /// <summary>
    /// Scene 0 holds only a Play button set to load scene 1; any other number builds the yard with
    /// both players.
    /// </summary>
    static void Build(int sceneNumber)
    {
        WriteLine("Scene " + sceneNumber);
        if (sceneNumber == 0)
        {
            new GameObject("Play").AddComponent<LoadScene>().sceneNumber = 1;
            return;
        }
        var helper = new GameObject("Helper") { tag = "Helper" }.AddComponent<Helper_text>();
        helper.text = helper.gameObject.AddComponent<Text>();
        var smash = new GameObject("Smash");
        var rocks = new List<GameObject>();
        // Three rock templates with damage 100, 200 and 300 stay at the origin, away from both
        // spawn points, so "hit" never picks one.
        for (int damage = 100; damage <= 300; damage += 100)
        {
            var rock = new GameObject("Rock").AddComponent<RockDie>();
            rock.damage = damage;
            rock.SmashEffect = smash;
            rocks.Add(rock.gameObject);
        }
        foreach (var name in new[] { "Albert", "Harding" })
        {
            bool alberts = name == "Albert";
            // Albert's side is at x = -10 and Harding's at 10, and each pouch sits 5 above its
            // trebuchet.
            float x = alberts ? -10 : 10;
            new GameObject(name) { tag = "Player" };
            var house = new GameObject(name + "House") { tag = "Target" }.AddComponent<HouseHealth>();
            house.text = house.gameObject.AddComponent<Text>();
            house.text.text = "$0";
            house.helper = helper;
            var trebuchet = new GameObject(name + "Trebuchet") { transform = { position = new Vector2(x, 0) } };
            // The collider lets the stub raycast find this trebuchet when a click lands within 1
            // unit of (x, 0).
            trebuchet.AddComponent<Collider2D>();
            trebuchet.AddComponent<Rigidbody2D>();
            var pouchObject = new GameObject(name + "Pouch") { tag = "Pouch", transform = { position = new Vector2(x, 5) } };
            var bag = pouchObject.AddComponent<pouch>();
            bag.spawnPoint = pouchObject.transform;
            bag.CounterWeight = new GameObject(name + "CounterWeight").AddComponent<Rigidbody2D>();
            bag.Arm = trebuchet;
            bag.rope = pouchObject.AddComponent<SpringJoint2D>();
            bag.bag = pouchObject.AddComponent<PolygonCollider2D>();
            bag.rb = pouchObject.AddComponent<Rigidbody2D>();
            bag.Alberts = alberts;
            bag.rockPrefabs = rocks;
            var swing = trebuchet.AddComponent<Switch>();
            swing.pouch = bag;
            swing.animator = trebuchet.AddComponent<Animator>();
            swing.Alberts = alberts;
            var weight = new GameObject(name + "Weight").AddComponent<SetMass>();
            weight.slider = weight.gameObject.AddComponent<Slider>();
            weight.slider.maxValue = 100;
            weight._pouch = bag;
            weight.Alberts = alberts;
            // Each pouch starts loaded with a copy of the 100-damage rock at its spawn point.
            Object.Instantiate(rocks[0], bag.spawnPoint.position, bag.spawnPoint.rotation);
        }
    }
}
