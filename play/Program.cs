// The start: does the host's part for the game scene. Options: --level N, --car NAME, --editor.
// Then one command a line from standard input: wait SECONDS, axis NAME VALUE, enter OBJECT OTHER,
// exit OBJECT OTHER, press METHOD, post NAME [OBJECT], show.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public static class Program
{
    public static void Main(string[] args)
    {
        // The scene is built and loaded before the first command is read.
        Start(args);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Echoing each line keeps every command next to its output.
            Console.WriteLine("> " + line);
            Command(line);
        }
    }

    public static void Start(string[] args)
    {
        // The flag is reset first, so editor mode holds only when --editor is given.
        GameScene.editor = false;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--level")
            {
                // args[++i] takes the following argument as the value and skips it; a missing
                // value or a non-number throws and ends startup.
                global::Main.Sington().GetUserData().nowlevel = int.Parse(args[++i]);
            }
            else if (args[i] == "--car")
            {
                global::Main.Sington().GetUserData().nowcar = args[++i];
            }
            else if (args[i] == "--editor")
            {
                GameScene.editor = true;
            }
        }
        // Builders are registered before the first LoadLevel, so loading Game can use them.
        Prefabs.Register();
        Application.scenes["Game"] = GameScene.Build;
        // Loading is a new object activated at once, so its Start loads the stored next scene.
        Application.scenes["Loading"] = () => Prefabs.Make("Loading", null).AddComponent<Loading>().gameObject.SetActive(true);
        // These scenes are empty builders, so loading one creates nothing.
        foreach (string blank in new[] { "Cover", "Garage", "SceneSelect" })
        {
            Application.scenes[blank] = () => { };
        }
        Application.LoadLevel("Game");
    }

    public static void Command(string line)
    {
        // Repeated spaces yield no empty words, and a blank line gives no words and reaches the
        // empty case.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        // Any failure, such as a missing word, a bad number, an unknown method or an inactive
        // object, prints one error line and the loop goes on.
        try
        {
            switch (words.Length == 0 ? "" : words[0])
            {
                case "wait":
                    // The invariant culture makes 0.5 parse with a dot on any locale.
                    Time.Advance(float.Parse(words[1], CultureInfo.InvariantCulture));
                    break;
                case "axis":
                    CrossPlatformInputManager.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                    break;
                case "enter":
                case "exit":
                    GameObject other = Find(words[2]);
                    // The other object gets a Collider if it lacks one, so the trigger method
                    // always receives one, as in enter GoodTriger Good1.
                    Collider collider = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
                    Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", collider);
                    break;
                case "press":
                    // A button calls a public method of the rule; a parameter it has gets nothing.
                    MethodInfo method = typeof(CarParkGameRule).GetMethod(words[1]);
                    // A method name that is not found gives null, and the call falls through to
                    // the error line.
                    method.Invoke(CarParkGameRule.single, new object[method.GetParameters().Length]);
                    break;
                case "post":
                    // Without a third word the rule is the sender.
                    Component sender = words.Length > 2 ? Find(words[2]).GetComponent<MonoBehaviour>() : CarParkGameRule.single;
                    NotificationCenter.DefaultCenter.PostNotification(sender, words[1]);
                    break;
                case "show":
                    Show.Print();
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e)
        {
            // GetBaseException unwraps the exception that Invoke wraps around a failing pressed
            // method.
            Console.WriteLine("error: " + e.GetBaseException().Message);
        }
    }

    /// <summary>
    /// Only active objects are found, and throwing here lets Command report the name.
    /// </summary>
    static GameObject Find(string name)
    {
        GameObject found = GameObject.Find(name);
        if (found == null)
        {
            throw new ArgumentException("no active object " + name);
        }
        return found;
    }
}
