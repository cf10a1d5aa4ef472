// The start: plays Unity's scene; runs the README's commands and prints what changed.
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Names of the three light objects; Main and the tests read the bool "sang" from each one's
    /// Animator.
    /// </summary>
    public static readonly string[] Lights = { "sangon", "sangon1", "sangon2" };

    // Builds the scene, its fields set as Unity's loading would, and runs the first frame.
    public static Dictionary<string, GameObject> Build(string fulltext)
    {
        // Reset empties the object list and the waiting coroutines, sets the scene index to 0 and
        // drops quitting handlers, but static fields of the game's classes are left as they are.
        Engine.Reset();
        introcotrol.starton = datacontrol.sang = false; // the game starts afresh
        var o = new Dictionary<string, GameObject>();
        // Every object is kept in o under its own name and starts hidden unless shown is true.
        GameObject Make(string name, bool shown = false) { var obj = o[name] = new GameObject(name); obj.SetActive(shown); return obj; }
        // Writes a non-public instance field by reflection; a field name that does not exist gives
        // a null FieldInfo and throws.
        void Set(object script, string field, Array value) =>
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

        var intro = Make("introcotrol", true).AddComponent<introcotrol>();
        intro.pal = Make("pal", true);
        intro.logo = Make("logo");
        intro.loa = Make("loa");

        var music = Make("mysiccontrol", true);
        var player = music.AddComponent<mysiccontrol>();
        player.audi = music.AddComponent<AudioSource>();
        // Range(1, 4) gives four clips, named track1 to track4.
        Set(player, "muscic", Enumerable.Range(1, 4).Select(i => new AudioClip { name = "track" + i }).ToArray());
        var volume = music.AddComponent<VolumeValueChange>();
        volume.audil = player.audi;
        volume.audioSrc = Make("slider", true).AddComponent<Slider>();

        var hd = Make("huongdancontrol", true).AddComponent<huongdancontrol>();
        hd.vongx = Make("vongx");
        hd.anmmm = Make("anmmm");
        hd.palchan = Make("palchan", true);
        hd.hdmain = Make("hdmain", true);
        // Each pair makes count hidden objects named from 0, so ("vang", 17) gives vang0 to
        // vang16.
        foreach (var (field, count) in new[] { ("update", 6), ("vang", 17), ("hdpal", 8) })
            Set(hd, field, Enumerable.Range(0, count).Select(i => Make(field + i)).ToArray());

        Make("sangon", true).AddComponent<sangon>();
        Make("sangon1", true).AddComponent<sangon1>();
        Make("sangon2", true).AddComponent<sangon2>();
        foreach (var light in Lights) o[light].AddComponent<Animator>();

        var writer = Make("textwriting", true).AddComponent<textwriting>();
        writer.gameObject.AddComponent<Text>();
        writer.fulltext = fulltext;
        writer.delay = 0.1f;

        // One frame at 0 ms: every active object's scripts get Start, then Update, before Build
        // returns.
        Engine.Run(0);
        return o;
    }

    // A UI button's click: calls the public method of that name on the script that has it.
    public static void Click(Dictionary<string, GameObject> o, string method)
    {
        // Only the first MonoBehaviour on each object is searched; when none has a public method
        // of that name, First throws and Main prints "cannot do".
        var script = o.Values.Select(obj => obj.GetComponent<MonoBehaviour>()).First(s => s?.GetType().GetMethod(method) != null);
        script.GetType().GetMethod(method).Invoke(script, null);
    }

    public static void Main(string[] args)
    {
        // The first argument is the typewriter's text; with none, the text is empty.
        var o = Build(args.Length > 0 ? args[0] : "");
        var volume = o["mysiccontrol"].GetComponent<VolumeValueChange>();
        var quit = false;
        Application.quitting += () => quit = true;
        var last = new Dictionary<string, string>();
        // The loop starts with an empty line, so the state after Build is printed before any
        // input; it ends at end of input or once quitting has been raised.
        for (var line = ""; !quit && line != null; line = Console.ReadLine())
        {
            // The added space makes sure words[1] exists: "wait" splits to "wait" and "", and
            // float.Parse("") then throws into the catch.
            var words = (line.Trim() + " ").Split(' ');
            try
            {
                if (words[0] == "wait") Engine.Run(float.Parse(words[1]));
                else if (words[0] == "slider") volume.SetVolume(volume.audioSrc.value = float.Parse(words[1]));
                else if (words[0] == "on" || words[0] == "off") o[words[1]].SetActive(words[0] == "on");
                else if (words[0] == "sang") datacontrol.sang = bool.Parse(words[1]);
                else if (words[0] != "") Click(o, words[0]);
                if (words[0] != "wait" && words[0] != "") Engine.Run(0); // the frame that shows it
            }
            catch
            {
                Console.WriteLine($"cannot do \"{line}\"");
            }
            // !p.Value uses the stub's bool conversion, which is false once an object is
            // destroyed.
            var now = o.ToDictionary(p => p.Key, p => !p.Value ? "destroyed" : p.Value.activeSelf ? "shown" : "hidden");
            now["music"] = $"{volume.audil.clip.name}, playing {volume.audil.isPlaying}, volume {volume.audil.volume}";
            foreach (var light in Lights) now[light + " sang"] = o[light].GetComponent<Animator>().GetBool("sang") + "";
            now["text"] = $"\"{o["textwriting"].GetComponent<Text>().text}\"";
            now["scene loaded"] = SceneManager.GetActiveScene().buildIndex + "";
            now["quit"] = quit + "";
            // Only entries that changed are printed; a key missing from last counts as "hidden",
            // so hidden objects are left out of the first printout.
            foreach (var (key, value) in now.Where(p => p.Value != last.GetValueOrDefault(p.Key, "hidden")))
                Console.WriteLine($"{key}: {value}");
            last = now;
        }
    }
}
