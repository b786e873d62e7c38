/*
 * Runs the game's UI scripts without an engine window: it builds each scene's objects from the
 * scripts' own fields, drives frames of 1/60 s from typed commands and prints only what changed on
 * screen. The constructor hooks Build into SceneManager and loads scene 0. Handle turns each line
 * into a wait, a typed text or a reflective method call, runs frames and then calls Print. Build
 * puts the scripts on a new Canvas and fills their public fields through Value, which creates each
 * named object with Get under its page. Print walks the active tree from the Canvas and compares
 * it with the previous walk kept in shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// The Unity player's part: builds the scenes the scripts expect, runs the frames,
// turns typed lines into button presses and prints what changed on the screen.
public class Player
{
    /// <summary>
    /// One frame is 1/60 s, so wait turns seconds into whole frames and every other command runs
    /// exactly one frame.
    /// </summary>
    const float frame = 1 / 60f;

    /// <summary>
    /// Build adds these to the client scene's Canvas in this order, and the frame loop calls Start
    /// and Update in component order, so this order also decides which script runs first.
    /// </summary>
    static readonly Type[] clientScripts = {
        typeof(MenuClient), typeof(AvatarPlayer), typeof(PLAY), typeof(HomeBtn),
        typeof(ProfilePage), typeof(calculoKDA), typeof(Loading), typeof(comander) };

    // The page each object sits under; the others sit on the Canvas.
    static readonly Dictionary<string, string> pages = new Dictionary<string, string> {
        ["profile"] = "nicktextoPAgePRofile leveltotal avatarImageProfilePage kdprofileration farmpsecText goldpsecText torrepgameText kdbar kdbar2 kdbar3 kdbarTEXT kdbarkdbarTEXT2 kdbarkdbarTEXT3 kdclick1 kdclick2 kdclick3",
        ["play"] = "nickpickGame PVPBtn normalGameBtn RankedBtn StartPlayPVPBtn normalgameIABtn normalGamemodoIABtn EasyBtn MediulBtn HardBtn StartPlayIABtn homebutton",
        ["nickchangeBG"] = "inputField",
        ["iconsshow"] = "button button2 button3",
        ["GameWIndows"] = "ClickBar clickcount TimeGamePlayTxt clicks loadingGame location Bar1 Bar2 Bar3 Bar4 Bar5",
        ["resultWin"] = "vitoria derrota KDApartida levelxptext nickinresult levelresult XPresult",
    };

    /// <summary>
    /// Get creates these objects inactive, and Walk skips an inactive object together with
    /// everything under it, so hiding a page such as profile also hides every child listed under
    /// it.
    /// </summary>
    static readonly string[] hidden = "profile play normalGamemodoIABtn EasyBtn MediulBtn HardBtn StartPlayIABtn GameWIndows resultWin vitoria derrota iconsshow".Split(' ');

    // Fields of two scripts that name one object.
    static readonly Dictionary<string, string> sameAs = new Dictionary<string, string> {
        ["ClickGameWin"] = "GameWIndows", ["loadingGamewin"] = "loadingGame", ["clickswin"] = "clicks", ["homebutonresume"] = "resultWin" };

    /// <summary>
    /// Holds one object per name for the current scene and is filled by Get; tests read it
    /// directly, and Build empties it on each scene load.
    /// </summary>
    public readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();
    /// <summary>
    /// Handle looks scripts up here by class name and Value by type, and both take the first match.
    /// </summary>
    public readonly List<MonoBehaviour> scripts = new List<MonoBehaviour>();
    GameObject canvas;
    /// <summary>
    /// Holds the path and value each object had at the last Print, so that the next Print can
    /// report only differences.
    /// </summary>
    Dictionary<GameObject, (string path, string value)> shown = new Dictionary<GameObject, (string, string)>();

    public static void Main()
    {
        var player = new Player();
        for (string line; (line = Console.ReadLine()) != null;)
            player.Handle(line);
    }

    public Player()
    {
        // LoadScene calls this hook at once, so a script that loads a scene from an invoked method
        // gets fresh objects and scripts before Handle runs its frame.
        SceneManager.buildScene = Build;
        SceneManager.LoadScene(0);
        // Nothing is shown yet, so this first Print lists every active object of the start scene
        // with a plus sign.
        Print();
    }

    public void Handle(string line)
    {
        // The split stops at three parts and the third keeps its spaces, so "type nicktexto Ana
        // Maria" writes the text "Ana Maria".
        var words = line.Split(' ', 3);
        if (words[0] == "wait")
        {
            // The count is rounded to whole frames: "wait 4.9" gives 294 frames, "wait 0.02" gives
            // 1.2, which rounds to 1, and anything under half a frame runs none.
            for (int i = (int)Math.Round(float.Parse(words[1]) / frame); i > 0; i--)
                PlayerLoop.RunFrame(frame);
        }
        else if (words[0] == "type" && words.Length == 3 && objects.ContainsKey(words[1]))
        {
            // This branch is taken only when the named object exists; a line such as "type x" for
            // an unknown name falls through to the method branch and is reported as missing.
            objects[words[1]].GetComponent<Text>().text = words[2];
            PlayerLoop.RunFrame(frame);
        }
        else
        {
            var name = words[0].Split('.');
            var script = scripts.Find(s => s.GetType().Name == name[0]);
            // Only public instance methods declared on the script's own class match, so inherited
            // methods such as StartCoroutine cannot be called.
            var method = script?.GetType().GetMethod(name.Last(), BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (method == null)
            {
                // An unknown script or method returns here without running a frame or printing
                // changes.
                Console.WriteLine("No " + line + " in this scene.");
                return;
            }
            // Every parameter receives the same second word, or null when the line has only one
            // word; "comander.LoadScenes MENUCLIENT" passes "MENUCLIENT".
            method.Invoke(script, method.GetParameters().Select(p => (object)words.ElementAtOrDefault(1)).ToArray());
            PlayerLoop.RunFrame(frame);
        }
        Print();
    }

    void Build(int buildIndex)
    {
        // Clearing here leaves shown untouched, so the next Print reports every object of the
        // previous scene as removed.
        objects.Clear();
        scripts.Clear();
        canvas = new GameObject("Canvas");
        // Scene 0 gets only comander, and every other index gets all the client scripts on the
        // Canvas.
        foreach (var type in buildIndex == 0 ? new[] { typeof(comander) } : clientScripts)
            scripts.Add((MonoBehaviour)canvas.AddComponent(type));
        // The start scene returns before field filling, so comander's public fields keep their
        // initial values.
        if (buildIndex == 0)
            return;
        // These are created first, so they are the Canvas's first children, at places 0, 1 and 2.
        foreach (var page in new[] { "homebuton", "profile", "play" })
            Get(page, typeof(GameObject));
        // ScriptClickGa sits on GameWIndows, which is in hidden, so the frame loop neither starts
        // nor updates it until the window is shown.
        scripts.Add((MonoBehaviour)Get("GameWIndows", typeof(ScriptClickGa)).GetComponent(typeof(ScriptClickGa)));
        // The object a field names is created by the first field, in script order, that refers to
        // it.
        foreach (var script in scripts)
            foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                field.SetValue(script, Value(field, field.GetValue(script)));
        // This throws if no field named clickpoin created the object. Once detached from the
        // Canvas, the object is never walked or printed, but it stays in the frame loop.
        objects["clickpoin"].transform.SetParent(null);
    }

    // What the inspector would put in a script's field.
    object Value(FieldInfo field, object value)
    {
        // A field named inputField is resolved as a Text whatever its declared type, so the object
        // it names can take "type inputField ..." lines.
        var type = field.Name == "inputField" ? typeof(Text) : field.FieldType;
        // Each sprite is new and named after its field, and that name is what Walk prints and
        // tests compare, such as newImage.
        if (type == typeof(Sprite))
            return new Sprite { name = field.Name };
        // This returns the first listed script of that type, or null when there is none.
        if (type.IsSubclassOf(typeof(MonoBehaviour)))
            return scripts.Find(type.IsInstanceOfType);
        // Other fields, such as numbers and strings, keep the value they already hold.
        if (type != typeof(GameObject) && !type.IsSubclassOf(typeof(Component)))
            return value;
        // sameAs lets two field names share one object; for example, a field named clickswin gets
        // the object clicks.
        var obj = Get(sameAs.GetValueOrDefault(field.Name, field.Name), type);
        // Get adds a component only when it creates the object, so if an earlier request used
        // another type this GetComponent can return null.
        return field.FieldType == typeof(GameObject) ? obj : obj.GetComponent(type);
    }

    GameObject Get(string name, Type type)
    {
        if (!objects.TryGetValue(name, out var obj))
        {
            // The object is stored before the parent lookup, which may call Get again for the
            // page.
            obj = objects[name] = new GameObject(name);
            // When no page lists the name, the default pair has a null Key and the object goes on
            // the Canvas; kdbar, for example, goes under profile, and Get creates profile on the
            // Canvas if it is missing.
            var page = pages.FirstOrDefault(p => p.Value.Split(' ').Contains(name)).Key;
            obj.transform.SetParent(page == null ? canvas.transform : Get(page, typeof(GameObject)).transform);
            obj.SetActive(!hidden.Contains(name));
            // A Button gets an Image first, because Button.image reads the object's Image, and
            // Walk prints that Image's fill and sprite.
            if (type == typeof(Button))
                obj.AddComponent<Image>();
            // A GameObject request adds nothing, and every GameObject already has a Transform.
            if (type.IsSubclassOf(typeof(Component)) && type != typeof(Transform))
                obj.AddComponent(type);
        }
        return obj;
    }

    // Prints each object that came into view or left it, and what changed on those in view.
    void Print()
    {
        var now = new Dictionary<GameObject, (string path, string value)>();
        // The Canvas is walked at place 0 with an empty path, so paths read like
        // Canvas/profile/kdbar.
        Walk(canvas.transform, "", 0, now);
        // Removals print first, then additions and changes in walk order. An object counts as
        // removed when it or a parent became inactive, or when it left the Canvas.
        foreach (var (obj, (path, _)) in shown)
            if (!now.ContainsKey(obj))
                Console.WriteLine("- " + path);
        foreach (var (obj, (path, value)) in now)
            if (!shown.TryGetValue(obj, out var old))
                Console.WriteLine("+ " + path + value);
            else if (old.value != value)
                Console.WriteLine("  " + path + value);
        shown = now;
    }

    void Walk(Transform transform, string path, int place, Dictionary<GameObject, (string, string)> now)
    {
        // activeSelf is checked at each level, so an inactive parent ends the walk for its whole
        // subtree.
        if (!transform.gameObject.activeSelf)
            return;
        path += transform.gameObject.name;
        // The place counts inactive siblings too, so moving an object with SetSiblingIndex changes
        // its number and prints as a change.
        var value = " #" + place;
        var text = transform.GetComponent<Text>();
        var image = transform.GetComponent<Image>();
        if (text != null)
            value += " \"" + text.text + "\"";
        // An image adds its fill and then its sprite's name, or nothing after the fill when it has
        // no sprite.
        if (image != null)
            value += " fill " + image.fillAmount + " " + image.sprite?.name;
        now[transform.gameObject] = (path, value);
        for (int i = 0; i < transform.childCount; i++)
            Walk(transform.GetChild(i), path + "/", i, now);
    }
}
