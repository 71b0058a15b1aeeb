// Starts the game at the Splash scene and plays it from typed commands, one a line, until `quit`.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    /// <summary>Settings from the environment: BIRDHUNT_DATA, BIRDHUNT_INTERNET, BIRDHUNT_SCREEN, BIRDHUNT_APP_ID.</summary>
    public static void Configure()
    {
        // Only an unset variable keeps the folder Engine already has; a set value is used as
        // given, not made absolute like the internet folder below.
        Engine.DataFolder = Environment.GetEnvironmentVariable("BIRDHUNT_DATA") ?? Engine.DataFolder;
        string internet = Environment.GetEnvironmentVariable("BIRDHUNT_INTERNET");
        // An unset or empty BIRDHUNT_INTERNET leaves InternetFolder null; any other value is
        // turned into an absolute path against the current directory.
        Engine.InternetFolder = string.IsNullOrEmpty(internet) ? null : Path.GetFullPath(internet);
        // The value must be width x height: "800x600" splits into "800" and "600". Unset becomes
        // "", which splits into one part, and "800x600x2" splits into three, so both leave the
        // size alone; a part that is not an integer makes int.Parse throw.
        string[] screen = (Environment.GetEnvironmentVariable("BIRDHUNT_SCREEN") ?? "").Split('x');
        if (screen.Length == 2)
        {
            Engine.ScreenWidth = int.Parse(screen[0]);
            Engine.ScreenHeight = int.Parse(screen[1]);
        }
        Engine.ApplicationId = Environment.GetEnvironmentVariable("BIRDHUNT_APP_ID") ?? Engine.ApplicationId;
    }

    public static void Start()
    {
        Engine.Reset();
        // Scene names passed to LoadScene go to Scenes.Build, which knows Splash, Home and
        // bowandarrow; it is set after Reset and before the first load.
        Engine.SceneBuilder = Scenes.Build;
        Engine.LoadScene("Splash");
        // Splash goes on to Home by itself: run the frames that load Home and start it.
        while (Engine.SceneName == "Splash") Engine.Step();
        Engine.Step();
    }

    /// <summary>Runs one command; false once the game has ended.</summary>
    public static bool Execute(string line)
    {
        // Words are split on spaces with empty ones dropped, so extra spaces never matter; a blank
        // line does nothing and keeps the loop running.
        string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        // Numbers use the invariant culture, so "0.5" reads the same on every machine; a missing
        // word throws IndexOutOfRangeException and a malformed one FormatException.
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "press":
                // The rest of the line is joined back with single spaces, so names containing
                // spaces can be pressed. Only the first object with exactly that name that is
                // active in the hierarchy and has a Button counts, so buttons on hidden panels are
                // skipped until shown. A frame is stepped whether or not the press worked.
                string name = string.Join(" ", words.Skip(1));
                if (!Engine.Press(Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy && g.GetComponent<Button>() != null)))
                    Engine.Log("Nothing to press: " + name);
                Engine.Step();
                break;
            case "key":
                // Enum.Parse is case-sensitive here, so "Escape" works but "escape" throws, as
                // does a missing word.
                Engine.KeyDown(Enum.Parse<KeyCode>(words[1]));
                Engine.Step();
                break;
            case "touch":
            case "move":
                // A move is the same call as a touch, with new coordinates.
                Engine.Touch(Number(1), Number(2));
                Engine.Step();
                break;
            case "release":
                Engine.Release();
                Engine.Step();
                break;
            case "wait":
                // Wait advances game time without the extra Step that the input commands take.
                Engine.Run(Number(1));
                break;
            case "show":
                Show();
                break;
            case "prefs":
                // Prints the saved preferences file from the data folder, or {} if none has been
                // written.
                string file = Path.Combine(Engine.DataFolder, "PlayerPrefs.json");
                Engine.Log(File.Exists(file) ? File.ReadAllText(file) : "{}");
                break;
            case "quit":
                return false;
            default:
                Engine.Log("Commands: press <name>, key <KeyCode>, touch <x> <y>, move <x> <y>, release, wait <seconds>, show, prefs, quit");
                break;
        }
        // Any command other than quit can still end the game, if it sets Engine.QuitRequested.
        return !Engine.QuitRequested;
    }

    /// <summary>Each active object's path with what it shows.</summary>
    public static void Show()
    {
        Engine.Log("Scene " + Engine.SceneName);
        foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
        {
            string path = go.name;
            // Walks up the parents to build the full path, so Exitpanel's Yes button prints as
            // HomeCanvas/Exitpanel/Yes.
            for (Transform t = go.transform.parent; t != null; t = t.parent) path = t.name + "/" + path;
            string shows = "";
            // Newlines are escaped so each object stays on one log line.
            if (go.GetComponent<Text>() is Text text) shows += $" \"{text.text.Replace("\n", "\\n")}\"";
            if (go.GetComponent<Image>() is Image image && image.sprite != null) shows += " sprite=" + image.sprite.name;
            // A full fill is left out; an Image at 0.25 adds " fill=0.25".
            if (go.GetComponent<Image>() is Image fill && fill.fillAmount < 1) shows += $" fill={fill.fillAmount:0.00}";
            if (go.GetComponent<SpriteRenderer>() is SpriteRenderer sprite && sprite.sprite != null) shows += " sprite=" + sprite.sprite.name;
            if (go.GetComponent<Button>() is Button button && !button.interactable) shows += " (not interactable)";
            if (go.GetComponent<Canvas>() is Canvas canvas) shows += canvas.enabled ? " (shown)" : " (hidden)";
            if (go.GetComponent<Animator>() is Animator animator && animator.state != null) shows += " state=" + animator.state;
            // A one-shot clip is named ahead of the source's own clip.
            if (go.GetComponent<AudioSource>() is AudioSource audio && audio.isPlaying) shows += " playing=" + (audio.oneShot ?? audio.clip)?.name;
            if (go.GetComponent<Collider>() != null) shows += " at " + go.transform.position;
            Engine.Log(path + shows);
        }
    }

    public static void Main()
    {
        Configure();
        Start();
        string line;
        // Reading stops at end of input, when ReadLine returns null and before Execute runs, or
        // after the command that ends the game.
        while ((line = Console.ReadLine()) != null && Execute(line)) { }
    }
}
