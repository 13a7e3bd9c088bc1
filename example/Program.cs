using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part, in place of the engine's player: builds the objects that the scripts look up,
/// with their fields set as the scenes would, starts in MainMenu, then runs one frame after each
/// typed command and prints what changed on screen.
/// </summary>
public static class Program
{
    public static void Main()
    {
        BuildScene();
        // The snapshot is taken before the first frame, so whatever Start changes is printed as a
        // change.
        var screen = Screen();
        Console.WriteLine("scene: " + SceneManager.GetActiveScene().name);
        Engine.Frame();
        screen = PrintChanges(screen);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // An exception from any command is printed and the loop goes on; the snapshot below is
            // still refreshed, so changes made before the throw are shown.
            try
            {
                // Gives at most three words, and the third keeps its inner spaces, so a message
                // argument may hold them; repeated spaces give no empty words.
                Run(line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries));
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            screen = PrintChanges(screen);
        }
    }

    /// <summary>NAME METHOD [ARG], back, show NAME, scene NAME or wait SECONDS, then one frame.</summary>
    static void Run(string[] w)
    {
        // Length of the frame that follows the command; only wait changes it, and a failed parse
        // sets it to 0 and falls through to the branches below.
        float seconds = 0.02f;
        // Escape is down for this one frame only, which is what Input.GetKeyDown reports.
        if (w.Length == 1 && w[0] == "back")
        {
            Engine.Frame(seconds, KeyCode.Escape);
            return;
        }
        // Keywords are tested before object names, so two words starting with scene, wait or show
        // never reach an object of that name. For example, 'wait 61' runs a single frame of 61
        // seconds, so every Invoke that falls due within it runs in that frame.
        if (w.Length == 2 && w[0] == "scene")
            SceneManager.LoadScene(w[1]);
        else if (w.Length == 2 && w[0] == "wait" && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) { }
        else if (w.Length == 2 && w[0] == "show" && FindAny(w[1]) != null)
            FindAny(w[1]).SetActive(true);
        else if (w.Length >= 2 && FindAny(w[0]) != null)
            FindAny(w[0]).SendMessage(w[1], w.Length > 2 ? w[2] : null);
        else
        {
            // An unknown command runs no frame, so time does not move.
            Console.WriteLine("unknown object or command: " + string.Join(" ", w));
            return;
        }
        Engine.Frame(seconds);
    }

    /// <summary>The objects of MainMenu, the truck screen and a Free level, all in one scene.</summary>
    public static void BuildScene()
    {
        // Each AddComponent runs Awake at once, so an Awake can find only the objects made above
        // it.
        Make("SDKManager", null).AddComponent<SDKManager>();
        var canvas = Make("Canvas", null);
        Make("RawImage UstPanel", Make("Panel", canvas));
        Make("Coin", canvas).AddComponent<Text>().text = "0";
        Make("AdButton", canvas, "FreeCash").AddComponent<AdButton>();
        Make("MainMenuManager", null).AddComponent<MainMenuManager>();

        var secim = Make("AracSecim", null).AddComponent<AracSecim>();
        var bolum = Make("AracSecimBolumu", null);
        bolum.AddComponent<Animator>().SetBool("aracBool", true);
        Make("LevelSecimBolumu", null).AddComponent<Animator>();
        // Six trucks under AracSecimBolumu, with only Tir1 shown; index n is priced n*1000, so
        // Tir1 costs 0 and Tir2 costs 1000.
        secim.tırlar = Enumerable.Range(1, 6).Select(n => Make("Tir" + n, bolum, null, n == 1)).ToArray();
        secim.ArabaFiyat = Enumerable.Range(0, 6).Select(n => (n * 1000).ToString()).ToArray();
        secim.infoText = Make("Info", bolum).AddComponent<Text>();
        secim.infoText.text = "İnfo 1";
        secim.buyButton = Make("Buy", bolum).AddComponent<Button>();
        secim.buyButton.interactable = false;
        secim.selectButton = Make("Select", bolum).AddComponent<Button>();
        secim.selectButonuText = Make("Text", secim.selectButton.gameObject).AddComponent<Text>();
        secim.selectButonuText.text = "Selected";
        secim.nextButtonu = Make("Next", bolum).AddComponent<Button>();
        secim.arabaFiyatlarıHepsi = Make("Fiyatlar", bolum);
        secim.arabaFiyatlari = Make("Fiyat", secim.arabaFiyatlarıHepsi).AddComponent<Text>();
        secim.arabaFiyatlari.text = "0 金币";
        // These start hidden and are shown by the scripts; 'show NAME' also shows them.
        secim.yetersizPara = Make("YetersizPara", bolum, null, false);
        secim.yeterliPara = Make("YeterliPara", bolum, null, false);
        secim.MapSecim = Make("MapSecim", null, null, false);

        var ads = Make("Ads", null);
        var random = ads.AddComponent<ADSRandom>();
        random.AdsManager = ads.AddComponent<ADSManager>();
        random.Unityaddfree = ads.AddComponent<UnityAddFree>();

        var rcc = Make("RCCCanvas", null);
        Make("Text", Make("Cash", rcc)).AddComponent<Text>().text = "0";
        // A second AdButton, also tagged FreeCash; FindAny and 'show AdButton' reach the Canvas
        // one first because Canvas is an earlier root.
        Make("AdButton", rcc, "FreeCash").AddComponent<AdButton>();

        var game = Make("GameManager", null).AddComponent<GameManager>();
        game.TargetId = -1;
        game.fuel = 20;
        game.damage = 35;
        game.HedefYolcu = Make("Yolcu", null);
        game.HedefYolcu.transform.position = new Vector3(10, 0, 10);
        game.YolcuBirakmaAlanlari = new[] { Make("BirakmaAlani1", null).transform, Make("BirakmaAlani2", null).transform };
        game.YolcuBirakmaAlanlari[0].position = new Vector3(-10, 0, 0);
        game.YolcuBirakmaAlanlari[1].position = new Vector3(0, 0, -10);
        Make("Arrow", null).AddComponent<Arrow>();
        // ArrowFako sits at height 1 and the Waypoint at height 4, so an arrow that turns only
        // about the vertical axis faces another way than a full LookAt would.
        Make("ArrowFako", null).AddComponent<ArrowFako>().transform.position = new Vector3(0, 1, 0);
        Make("Waypoint", null, "Waypoint").transform.position = new Vector3(5, 4, 5);
        // Hidden, so its Start waits for the first frame after it is shown.
        Make("MissionCompleted", null, null, false).AddComponent<MissionCompleted>();
    }

    static GameObject Make(string name, GameObject parent, string tag = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        // Without a tag, the default Untagged stays.
        go.tag = tag ?? go.tag;
        // Set after parenting; hiding an object hides its subtree for activeInHierarchy, but the
        // children keep their own activeSelf.
        go.SetActive(active);
        return go;
    }

    /// <summary>The first object of that name in the scene, shown or hidden.</summary>
    public static GameObject FindAny(string name)
    {
        // Unlike GameObject.Find, this includes hidden objects, which 'show' needs. The search is
        // depth first over the roots in creation order.
        return Objects().Select(o => o.go).FirstOrDefault(g => g.name == name);
    }

    static IEnumerable<(string path, GameObject go)> Objects()
    {
        return SceneManager.GetActiveScene().GetRootGameObjects().SelectMany(g => Walk(g.transform, g.name));
    }

    static IEnumerable<(string path, GameObject go)> Walk(Transform t, string path)
    {
        // Pre-order: each object comes before its children, and its path is made of names joined
        // by '/'.
        return new[] { (path, t.gameObject) }.Concat(t.Cast<Transform>().SelectMany(c => Walk(c, path + "/" + c.gameObject.name)));
    }

    static Dictionary<string, string> Screen()
    {
        var screen = new Dictionary<string, string> { ["scene"] = SceneManager.GetActiveScene().name };
        foreach (var (path, go) in Objects())
        {
            // Records activeSelf, not activeInHierarchy, so hiding a parent prints only the
            // parent's line.
            screen[path] = go.activeSelf ? "shown" : "hidden";
            if (go.GetComponent<Text>() != null) screen[path + " text"] = go.GetComponent<Text>().text;
            if (go.GetComponent<Button>() != null) screen[path + " interactable"] = go.GetComponent<Button>().interactable.ToString();
            screen[path + " faces"] = go.transform.forward.ToString();
        }
        return screen;
    }

    static Dictionary<string, string> PrintChanges(Dictionary<string, string> before)
    {
        var now = Screen();
        // A key is printed when it is new or its value changed; keys missing from the new snapshot
        // print nothing.
        foreach (var change in now.Where(s => !before.TryGetValue(s.Key, out var old) || old != s.Value))
            Console.WriteLine("  " + change.Key + ": " + change.Value);
        return now;
    }
}
