// Starts the game: boots the splash into the main menu, then takes typed commands, one a line,
// until the end of input: wait SECONDS, send OBJECT MESSAGE [ARG], show [OBJECT].
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

// Boots level 0, steps 2.5 seconds of frames and prints the state. It then handles standard input
// one line at a time until ReadLine returns null. A double-quoted run counts as one word, so names
// with spaces can be typed, and the trimmed line is echoed before it runs. Send and ShowObject
// reach objects through Lookup, which also finds inactive ones, while Show lists only the labels
// on active objects.
Scenes.Boot();
Scenes.Run(2.5f);
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
    // Group 1 holds a quoted word without its quotes; otherwise the whole unquoted match is used.
    // So send "Main Camera" Foo 1 gives send, Main Camera, Foo and 1, and an unclosed quote stays
    // part of its word.
    var words = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray();
    if (words.Length == 0) continue;
    Console.WriteLine("> " + line.Trim());
    if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) Scenes.Run(seconds);
    else if (words[0] == "send" && words.Length is 3 or 4) Send(words[1], words[2], words.Length == 4 ? words[3] : null);
    else if (words[0] == "show" && words.Length == 1) Show();
    else if (words[0] == "show" && words.Length == 2) ShowObject(words[1]);
    else Console.WriteLine("unknown command: use wait SECONDS, send OBJECT MESSAGE [ARG] or show [OBJECT]");
}

// Among objects of the same name, OrderBy puts active ones first (false sorts before true). Being
// stable, it keeps scene order otherwise, and it gives null when none matches.
static GameObject Lookup(string name) => Engine.Objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();

static void Send(string name, string message, string arg)
{
    // GameObject.Find sees only active objects, so the Lookup fallback lets a message reach an
    // inactive one too.
    var target = GameObject.Find(name) ?? Lookup(name);
    if (target == null)
    {
        Console.WriteLine("no object named " + name);
        return;
    }
    // The argument is tried as bool, then int, then float, then the name of an object with a
    // Collider. So true becomes a bool, 1 an int, 2.5 a float, and a name passes that object's
    // first Collider; a missing argument is sent as null.
    object value = arg;
    if (arg == null) { }
    else if (bool.TryParse(arg, out var flag)) value = flag;
    else if (int.TryParse(arg, out var number)) value = number;
    else if (float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out var real)) value = real;
    else if (Lookup(arg)?.GetComponent<Collider>() is { } collider) value = collider;
    else
    {
        Console.WriteLine("no object with a collider named " + arg);
        return;
    }
    target.SendMessage(message, value);
}

static void Show()
{
    Console.WriteLine("level " + Application.loadedLevel + ": " + Engine.Levels[Application.loadedLevel].name);
    foreach (var label in Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<UILabel>()))
        Console.WriteLine("  " + label.name + ": " + label.text);
}

static void ShowObject(string name)
{
    var shown = Lookup(name);
    if (shown == null)
    {
        Console.WriteLine("no object named " + name);
        return;
    }
    Console.WriteLine(name + ": " + (shown.activeInHierarchy ? "active" : "inactive") + ", tag " + shown.tag + ", position " + shown.transform.position
        + ", scale " + shown.transform.localScale + ", angles " + shown.transform.localEulerAngles);
    foreach (var component in shown.GetComponents<Component>().Skip(1))
    {
        string state = component switch
        {
            Behaviour b => b.enabled ? "enabled" : "disabled",
            Collider c => (c.enabled ? "enabled" : "disabled") + (c is BoxCollider box ? ", center " + box.center + ", size " + box.size : ""),
            _ => "",
        };
        string detail = component switch
        {
            UILabel label => ", text \"" + label.text + "\"",
            UISlider slider => ", value " + slider.value.ToString(CultureInfo.InvariantCulture),
            UIPanel panel => ", clip offset x " + panel.clipOffset.x.ToString(CultureInfo.InvariantCulture),
            AudioSource audio => ", volume " + audio.volume.ToString(CultureInfo.InvariantCulture) + (audio.mute ? ", muted" : "") + (audio.isPlaying ? ", playing" : ""),
            Animator animator => ", forward " + animator.GetBool("forward") + ", reverse " + animator.GetBool("reverse"),
            _ => "",
        };
        Console.WriteLine("  " + component.GetType().Name + " " + state + detail);
    }
}
