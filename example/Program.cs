/*
 * Drives the game from a script on standard input: each non-blank line is trimmed, echoed and
 * split on spaces, and Run turns its first word into player input through Host (a button's
 * onClick, a key press, frames of waiting, contact messages through Host.Send) or into a printout
 * from Show or Inspect. After every command Host.Settle runs and PrintState prints the scene name
 * and the open panels, so each echoed command is followed by the state it led to.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads scene 0, then plays one command a line from standard input as a player
/// would (tap, key, wait, touch), or looks at the game (show, inspect). After each command it runs
/// frames until a pending scene load is done and new objects have started.
/// </summary>
public static class Program
{
    /// <summary>
    /// Tags of the GUI panels PrintState looks for; each matches the tag Scenes.Panel gives the
    /// panel of the same name, and a panel is listed as open when FindGameObjectWithTag returns an
    /// object for it.
    /// </summary>
    static readonly string[] mstrPanels = { "PauseMenu", "Died", "LevelDone", "Confirm", "Loading", "MsgBox", "Settings", "ControlSettings", "UnlockMsg", "PrivacyPolicy" };

    public static void Main()
    {
        // Invariant culture makes float.Parse in the wait command and every printed number use a
        // dot, so "wait 0.5" reads the same on any machine.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
        Host.Start();
        Host.Settle();
        PrintState();
        string _strLine;
        while (!Host.mbQuit && (_strLine = Console.ReadLine()) != null)
        {
            if (_strLine.Trim().Length == 0)
                continue;
            Console.WriteLine("> " + _strLine.Trim());
            Run(_strLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries));
            Host.Settle();
            PrintState();
        }
        // When input runs out first, Application.Quit is still called, so the run ends the same
        // way as after a quit command.
        if (!Host.mbQuit)
            Application.Quit();
    }

    static void Run(string[] _strArgs)
    {
        string _strArg = _strArgs.Length > 1 ? _strArgs[1] : string.Empty;
        switch (_strArgs[0])
        {
            case "tap":
                // Only active objects count, and among objects with the same name the first with
                // an enabled Button wins, so an object of that name without a button is skipped.
                Button _objButton = Host.Objects.Where(o => o.name == _strArg && o.activeInHierarchy)
                    .Select(o => o.GetComponent<Button>()).FirstOrDefault(b => b != null && b.enabled);
                if (_objButton == null)
                    Console.WriteLine("no active button " + _strArg);
                else
                    Catch(_objButton.onClick.Invoke);
                Host.Frame();
                break;
            case "key":
                Host.PressKey(_strArg);
                Host.Frame();
                break;
            case "wait":
                // Seconds become a frame count by rounding: were mfFrameTime 0.02, "wait 1" would
                // run 50 frames and "wait 0.01" would give Math.Round(0.5), which is 0, so no
                // frame runs; the loop also stops early on quit.
                for (int i = (int)Math.Round(float.Parse(_strArg) / Host.mfFrameTime); i > 0 && !Host.mbQuit; i--)
                    Host.Frame();
                break;
            case "touch":
                GameObject _objA = Find(_strArg);
                // Without a second name the other side is the object tagged Player.
                GameObject _objB = _strArgs.Length > 2 ? Find(_strArgs[2]) : GameObject.FindGameObjectWithTag("Player");
                if (_objA == null || _objB == null)
                    Console.WriteLine("nothing to touch: " + string.Join(" ", _strArgs.Skip(1)));
                else
                    Touch(_objA, _objB);
                Host.Frame();
                break;
            case "show":
                Show();
                break;
            case "inspect":
                GameObject _objFound = Find(_strArg);
                if (_objFound == null)
                    Console.WriteLine("no active object " + _strArg);
                else
                    Inspect(_objFound);
                break;
            case "quit":
                Application.Quit();
                break;
            default:
                Console.WriteLine("commands: tap NAME, key escape, wait SECONDS, touch A [B], show, inspect NAME, quit");
                break;
        }
    }

    static void Catch(Action _actCall)
    {
        try
        {
            _actCall();
        }
        catch (Exception e)
        {
            Host.Report(e);
        }
    }

    static GameObject Find(string _strName)
    {
        // Gives the first active object of that name in Host.Objects order; inactive objects, such
        // as children of a hidden panel, are never returned.
        return Host.Objects.FirstOrDefault(o => o.name == _strName && o.activeInHierarchy);
    }

    /// <summary>
    /// Both objects get the contact message: trigger messages where either collider is a trigger,
    /// collision messages otherwise.
    /// </summary>
    static void Touch(GameObject _objA, GameObject _objB)
    {
        Collider _objColliderA = _objA.GetComponent<Collider>();
        Collider _objColliderB = _objB.GetComponent<Collider>();
        bool _bTrigger = (_objColliderA != null && _objColliderA.isTrigger) || (_objColliderB != null && _objColliderB.isTrigger);
        // Each object receives the other's collider: A is told about B's collider and B about A's,
        // and either may be null when that object has none; only enabled MonoBehaviours are sent
        // the message.
        foreach (var pair in new[] { (_objA, _objColliderB), (_objB, _objColliderA) })
            foreach (MonoBehaviour b in pair.Item1.GetComponents<MonoBehaviour>().Where(b => b.enabled))
                Host.Send(b, _bTrigger ? "OnTriggerEnter" : "OnCollisionEnter",
                    _bTrigger ? (object)pair.Item2 : new Collision { collider = pair.Item2 });
    }

    static void PrintState()
    {
        string[] _strOpen = mstrPanels.Where(t => GameObject.FindGameObjectWithTag(t) != null).ToArray();
        // Prints a line such as "== Level_1 | open: PauseMenu", or "none" when no panel tag is
        // found.
        Console.WriteLine("== " + Application.loadedLevelName + " | open: " + (_strOpen.Length == 0 ? "none" : string.Join(", ", _strOpen)));
    }

    static void Show()
    {
        Console.WriteLine("scene: " + Application.loadedLevelName + " (" + Application.loadedLevel + ")  time scale: " + Time.timeScale + "  volume: " + AudioListener.volume);
        Console.WriteLine("audio playing: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<AudioSource>()
            .Where(a => a.isPlaying).Select(a => a.clip.name)));
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>().Where(t => t.text.Length > 0))
            Console.WriteLine("text " + Path(t.transform) + ": " + t.text);
        Console.WriteLine("saved: " + string.Join("; ", PlayerPrefs.All.Select(p => p.Key + "=" + p.Value)));
    }

    static void Inspect(GameObject _obj)
    {
        Console.WriteLine(Path(_obj.transform) + ": active " + _obj.activeSelf + ", tag " + _obj.tag + ", position " + _obj.transform.position
            + ", local " + _obj.transform.localPosition + ", scale " + _obj.transform.localScale);
        // Transform is left out because its data is in the header line; each other component
        // prints its fields, private ones included, except those marked NonSerialized or declared
        // on UnityEngine.Object.
        foreach (Component c in _obj.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var _strFields = c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => !f.IsDefined(typeof(NonSerializedAttribute)) && f.DeclaringType != typeof(UnityEngine.Object))
                .Select(f => f.Name + "=" + Describe(f.GetValue(c)));
            string _strEnabled = c is Behaviour b ? " enabled=" + b.enabled : string.Empty;
            Console.WriteLine("  " + c.GetType().Name + ":" + _strEnabled + " " + string.Join(" ", _strFields));
        }
    }

    static string Describe(object _objValue)
    {
        // Unity objects print by name; the null test uses UnityEngine.Object's equality, so a
        // reference to a destroyed object also prints null.
        if (_objValue is UnityEngine.Object o)
            return o == null ? "null" : o.name;
        // Strings are excluded because they are an IEnumerable of char; other collections recurse,
        // so three star objects print as [Star1, Star2, Star3].
        if (_objValue is IEnumerable e && !(_objValue is string))
            return "[" + string.Join(", ", e.Cast<object>().Select(Describe)) + "]";
        return _objValue == null ? "null" : _objValue.ToString();
    }

    static string Path(Transform _objTransform)
    {
        return _objTransform.parent == null ? _objTransform.name : Path(_objTransform.parent) + "/" + _objTransform.name;
    }
}
