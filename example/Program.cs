using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: creates the ads object, loads the scene named by the argument,
/// then reads one command a line from standard input, runs a frame and prints what changed.
/// </summary>
public static class Program
{
    /// <summary>
    /// The screen as the last scene load built it, before its scripts ran.
    /// </summary>
    static Dictionary<string, string> built;

    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "Game Play");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length > 0 && !line.StartsWith("#"))
            {
                Console.WriteLine("> " + line);
                Run(line);
            }
        }
    }

    public static void Start(string scene)
    {
        Host.SceneBuilder = name =>
        {
            Scenes.Build(name);
            built = Look();
        };
        Scenes.Ads();
        SceneManager.LoadScene(scene);
        Dictionary<string, string> before = Look();
        Host.Frame();
        Host.Frame();
        Show(before);
    }

    /// <summary>
    /// Runs one command, then one frame (a wait runs its own frames, and a scene load one more
    /// for the new scene to start), and prints the changes.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        string rest = string.Join(" ", words.Skip(1));
        Dictionary<string, string> before = Look();
        int loads = Host.loads;
        try
        {
            switch (words[0])
            {
                case "enter":
                    Host.Enter(Find(words[1]), Find(words[2]));
                    break;
                case "exit":
                    Host.Exit(Find(words[1]), Find(words[2]));
                    break;
                case "click":
                    Host.Click(rest);
                    break;
                case "set":
                    PlayerPrefs.SetInt(words[1], int.Parse(words[2]));
                    break;
                case "load":
                    SceneManager.LoadScene(rest);
                    break;
                case "wait":
                    Host.Run(float.Parse(words[1], CultureInfo.InvariantCulture) - Host.Step);
                    break;
                default:
                    Call(Find(words[0]), words[1], words.Length > 2 ? words[2] : null);
                    break;
            }
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            Console.WriteLine("Can't do that: " + e.Message);
        }
        Host.Frame();
        if (Host.loads != loads)
        {
            Host.Frame();
        }
        Show(before);
    }

    /// <summary>
    /// What a UI button's On Click does: calls the method on the object's scripts, or on the
    /// object itself (SetActive).
    /// </summary>
    static void Call(GameObject target, string method, string argument)
    {
        foreach (object script in target.components.ToArray<object>().Append(target))
        {
            MethodInfo m = script.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (argument == null ? 0 : 1));
            if (m != null)
            {
                object[] args = argument == null ? new object[0] : new[] { Convert(argument, m.GetParameters()[0].ParameterType) };
                try
                {
                    m.Invoke(m.IsStatic ? null : script, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogError(e.InnerException);
                }
                return;
            }
        }
        throw new ArgumentException(target.name + " has no method " + method);
    }

    static object Convert(string argument, Type type)
    {
        if (type == typeof(GameObject))
        {
            return Find(argument);
        }
        if (type == typeof(Transform))
        {
            return Find(argument).transform;
        }
        return System.Convert.ChangeType(argument, type, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Finds an object by name, an active one first.
    /// </summary>
    public static GameObject Find(string name)
    {
        GameObject found = Host.Objects.Where(o => o.name == name).OrderBy(o => o.activeInHierarchy ? 0 : 1).FirstOrDefault();
        if (found == null)
        {
            throw new ArgumentException("no object named " + name);
        }
        return found;
    }

    static string Path(Transform t)
    {
        return t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
    }

    /// <summary>
    /// What is on the screen: objects on or off, texts, fills, animator parameters, enabled
    /// flags, blend shapes, positions, the time scale, the volume and the PlayerPrefs keys.
    /// </summary>
    static Dictionary<string, string> Look()
    {
        Dictionary<string, string> seen = new Dictionary<string, string>();
        seen[" scene"] = Host.loads + " " + SceneManager.GetActiveScene().name;
        seen[" time scale"] = Time.timeScale.ToString(CultureInfo.InvariantCulture);
        seen[" volume"] = AudioListener.volume.ToString(CultureInfo.InvariantCulture);
        foreach (GameObject o in Host.Objects)
        {
            string path = Path(o.transform);
            seen[path] = o.activeSelf ? "on" : "off";
            seen[path + " position"] = o.transform.position.ToString();
            foreach (Component c in o.components)
            {
                string kind = path + " " + c.GetType().Name;
                if (c is Text)
                {
                    seen[kind] = "\"" + ((Text)c).text + "\" " + ((Text)c).color;
                }
                else if (c is TextMeshProUGUI)
                {
                    seen[kind] = "\"" + ((TextMeshProUGUI)c).text + "\"";
                }
                else if (c is Image)
                {
                    seen[kind + " fill"] = ((Image)c).fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
                }
                else if (c is Animator)
                {
                    foreach (KeyValuePair<string, object> p in ((Animator)c).parameters)
                    {
                        seen[kind + " " + p.Key] = p.Value.ToString();
                    }
                }
                if (c is Behaviour)
                {
                    seen[kind + " enabled"] = ((Behaviour)c).enabled.ToString();
                }
                else if (c is Collider)
                {
                    seen[kind + " enabled"] = ((Collider)c).enabled.ToString();
                }
                else if (c is SkinnedMeshRenderer)
                {
                    seen[kind + " enabled"] = ((SkinnedMeshRenderer)c).enabled.ToString();
                    foreach (KeyValuePair<int, float> weight in ((SkinnedMeshRenderer)c).blendShapes)
                    {
                        seen[kind + " blend shape " + weight.Key] = weight.Value.ToString(CultureInfo.InvariantCulture);
                    }
                }
            }
        }
        foreach (KeyValuePair<string, int> pref in PlayerPrefs.values)
        {
            seen["PlayerPrefs " + pref.Key] = pref.Value.ToString();
        }
        return seen;
    }

    static void Show(Dictionary<string, string> before)
    {
        Dictionary<string, string> after = Look();
        bool loaded = after[" scene"] != before[" scene"];
        if (loaded)
        {
            Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
            // The objects change from the scene as it was built; the rest from before the command.
            before = built.Where(k => !Global(k.Key)).Concat(before.Where(k => Global(k.Key))).ToDictionary(k => k.Key, k => k.Value);
        }
        foreach (KeyValuePair<string, string> item in after)
        {
            string old;
            bool known = before.TryGetValue(item.Key, out old);
            bool pref = item.Key.StartsWith("PlayerPrefs ");
            bool created = !item.Key.Contains(' ') && !known;
            bool added = item.Key.IndexOf(' ') > 0 && before.ContainsKey(item.Key.Substring(0, item.Key.IndexOf(' ')));
            if (known ? old != item.Value : pref || created || added)
            {
                Console.WriteLine("  " + item.Key.TrimStart() + (created ? " created " : " ") + item.Value);
            }
        }
        foreach (string key in before.Keys.Where(k => !k.Contains(' ') && !after.ContainsKey(k)))
        {
            Console.WriteLine("  " + key + " destroyed");
        }
    }

    /// <summary>
    /// The engine's settings and the PlayerPrefs, which a scene load keeps.
    /// </summary>
    static bool Global(string key)
    {
        return key == " time scale" || key == " volume" || key.StartsWith("PlayerPrefs ");
    }
}
