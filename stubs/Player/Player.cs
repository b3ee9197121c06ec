// The host program (not part of the game): it plays the part of the engine's player for this
// level. It builds the level's scene as the scene file held it, reads commands (one a line), runs
// frames of the stand-in engine and prints the screen as text. README.md lists the commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public class Player {
    private static readonly string[] Keys = { "escape", "up", "down", "left", "right", "w", "a", "s", "d" };
    /// <summary>The view's character for each tile of the World's texture atlas (column, row).</summary>
    private static readonly Dictionary<string, char> Tiles = new Dictionary<string, char> {
        { "0,0", '#' }, { "0,1", '%' }, { "0,2", '~' }, { "2,0", 'c' }, { "2,1", 'i' }, { "1,1", 'o' },
        { "1,0", 't' }, { "3,0", 's' }, { "3,1", 'g' }, { "3,2", 'r' }, { "1,2", 'p' }, { "2,2", 'e' },
        { "1,3", 'd' }, { "4,0", '.' }, { "4,1", ',' }, { "4,2", ';' }, { "3,3", '$' }, { "0,3", 'F' },
        { "2,3", 'H' }, { "3,5", 'h' }, { "3,4", '|' }, { "2,4", '|' }, { "2,5", '|' }, { "1,5", '|' },
        { "0,7", '|' }, { "1,4", 'V' }, { "0,5", 'V' }, { "0,6", 'V' }, { "1,6", 'V' }, { "2,6", 'V' },
        { "3,6", 'V' },
    };
    /// <summary>The view's character for a worker, by its manTypeId.</summary>
    private const string WorkerChars = "DBRL";

    private readonly TextWriter output;
    /// <summary>Set once the run has ended (main menu or quit).</summary>
    public bool ended;

    public Player(TextWriter output) {
        this.output = output;
        Host.output = output;
        Host.Reset();
        BuildScene();
    }

    public static void Main() {
        Player player = new Player(Console.Out);
        string line;
        while (!player.ended && (line = Console.ReadLine()) != null) {
            player.Execute(line);
        }
    }

    /// <summary>The level's scene, as the scripts read it: camera, world, worker prefabs and sky.</summary>
    private void BuildScene() {
        GameObject camera = new GameObject("Main Camera");
        camera.transform.position = new Vector3(16.5f, 155.5f, -10);
        camera.AddComponent<Camera>().orthographicSize = 9;
        camera.AddComponent<AudioSource>();
        camera.AddComponent<CameraMove>();
        foreach (string name in new[] { "clickSound", "hitSound", "moneySound" }) {
            GameObject sound = new GameObject(name);
            sound.transform.parent = camera.transform;
            sound.AddComponent<AudioSource>();
        }
        GameObject world = new GameObject("World");
        world.transform.position = new Vector3(0.5f, 0.5f, 0);
        world.AddComponent<MeshFilter>();
        world.AddComponent<MeshCollider>();
        world.AddComponent<WorldGenerator>();
        world.AddComponent<Ore>();
        world.AddComponent<Money>();
        GUIScript gui = world.AddComponent<GUIScript>();
        gui.MyGUISkin = new GUISkin();
        gui.tDigger = new Texture();
        gui.tBuilder = new Texture();
        gui.tDriller = new Texture();
        gui.tRefiner = new Texture();
        WorkerPool pool = world.AddComponent<WorkerPool>();
        pool.digger = WorkerPrefab("Digger", 0);
        pool.builder = WorkerPrefab("Builder", 1);
        pool.refiner = WorkerPrefab("Refiner", 2);
        pool.driller = WorkerPrefab("Driller", 3);
        pool.box = new GameObject("Box");
        BoxCollider sky = new GameObject("Sky").AddComponent<BoxCollider>();
        sky.center = new Vector3(24.5f, 83.5f, 0.5f);
        sky.size = new Vector3(48, 168, 1);
    }

    private static GameObject WorkerPrefab(string name, byte manTypeId) {
        GameObject prefab = Host.Prefab(name);
        prefab.AddComponent<SpriteRenderer>();
        CharacterController controller = prefab.AddComponent<CharacterController>();
        controller.radius = 0.25f;
        controller.height = 0.9f;
        controller.stepOffset = 0.3f;
        ManScript man = prefab.AddComponent<ManScript>();
        man.manTypeId = manTypeId;
        man.sprites = new[] { new Sprite(), new Sprite() };
        man.build = Host.Prefab("Build effect");
        man.destroy = Host.Prefab("Destroy effect");
        return prefab;
    }

    public void Execute(string line) {
        int hash = line.IndexOf('#');
        string[] words = (hash >= 0 ? line.Substring(0, hash) : line).Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int number;
        float x, y;
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0]) {
            case "frames":
                if (words.Length != 2 || !int.TryParse(arg, out number)) { output.WriteLine("usage: frames N"); return; }
                for (int i = 0; i < number && !ended; i++) Frame();
                return;
            case "key":
            case "hold":
                if (Array.IndexOf(Keys, arg) < 0) { output.WriteLine("no such key: " + arg); return; }
                Host.Press(arg, words[0] == "key");
                return;
            case "release":
                // "left" and "right" name both an arrow key and a mouse button: both are let go.
                Host.Release(arg);
                if (arg == "left" || arg == "right") Host.Release(arg == "left" ? "mouse0" : "mouse1");
                return;
            case "press":
                if (arg != "left" && arg != "right") { output.WriteLine("usage: press left|right"); return; }
                Host.Press(arg == "left" ? "mouse0" : "mouse1", false);
                return;
            case "click":
                Host.Press("mouse0", true);
                return;
            case "mouse":
                if (words.Length != 3 || !Float(words[1], out x) || !Float(words[2], out y)) { output.WriteLine("usage: mouse X Y"); return; }
                Host.MoveMouse(x, y);
                return;
            case "button":
                int last = words.Length;
                if (words.Length > 2 && int.TryParse(words[words.Length - 1], out number)) last--;
                else number = 1;
                if (last < 2) { output.WriteLine("usage: button TEXT [N]"); return; }
                Host.button = Tuple.Create(string.Join(" ", words, 1, last - 1), number);
                return;
            case "slider":
                if (words.Length != 3 || !int.TryParse(arg, out number) || !Float(words[2], out x)) { output.WriteLine("usage: slider N VALUE"); return; }
                Host.slider = Tuple.Create(number, x);
                return;
            case "toggle":
                if (words.Length != 2 || !int.TryParse(arg, out number)) { output.WriteLine("usage: toggle N"); return; }
                Host.toggle = number;
                return;
            case "show":
                Show();
                return;
            default:
                output.WriteLine("unknown command: " + words[0]);
                return;
        }
    }

    private static bool Float(string text, out float value) {
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    private static string Number(float value) {
        return value.ToString("0.###", CultureInfo.InvariantCulture);
    }

    /// <summary>One frame; then a level load or quit that a script asked for.</summary>
    private void Frame() {
        string problem = Host.Frame();
        if (problem != null) output.WriteLine(problem);
        if (Host.quit) {
            output.WriteLine("The game quit (Application.Quit): the run ends.");
            ended = true;
        } else if (Host.levelToLoad == 0) {
            output.WriteLine("The main menu (level 0) was loaded; it is not part of this project: the run ends.");
            ended = true;
        } else if (Host.levelToLoad == 1) {
            Host.Unload();
            BuildScene();
            output.WriteLine("Level 1 loaded again.");
        }
    }

    /// <summary>The camera, its view, the last GUI pass and the sounds.</summary>
    private void Show() {
        Vector3 cam = GameObject.Find("Main Camera").transform.position;
        output.WriteLine("camera: " + Number(cam.x) + ", " + Number(cam.y));
        char[,] view = new char[18, 32];
        for (int row = 0; row < 18; row++) for (int col = 0; col < 32; col++) view[row, col] = ' ';
        GameObject world = GameObject.Find("World");
        Mesh mesh = world.GetComponent<MeshFilter>().mesh;
        for (int q = 0; q + 3 < mesh.vertices.Length; q += 4) {
            Vector3 topLeft = mesh.vertices[q] + world.transform.position;
            char tile;
            Tiles.TryGetValue(Mathf.RoundToInt(mesh.uv[q + 3].x * 8) + "," + Mathf.RoundToInt(mesh.uv[q + 3].y * 8), out tile);
            Put(view, cam, topLeft.x + 0.5f, topLeft.y - 0.5f, tile == 0 ? '?' : tile);
        }
        foreach (GameObject o in Host.Objects) {
            ManScript man = o.GetComponent<ManScript>();
            if (man != null) Put(view, cam, o.transform.position.x, o.transform.position.y, WorkerChars[man.manTypeId]);
        }
        for (int row = 0; row < 18; row++) {
            char[] line = new char[32];
            for (int col = 0; col < 32; col++) line[col] = view[row, col];
            output.WriteLine("|" + new string(line) + "|");
        }
        foreach (KeyValuePair<string, List<string>> window in Host.windows) {
            if (window.Key == null && window.Value.Count == 0) continue;
            output.WriteLine(window.Key == null ? "screen:" : "window: " + window.Key);
            foreach (string item in window.Value) {
                if (item.Trim().Length > 0) output.WriteLine("  " + item);
            }
        }
        var volumes = new List<string>();
        var played = new List<string>();
        foreach (GameObject o in Host.Objects) {
            AudioSource source = o.GetComponent<AudioSource>();
            if (source == null) continue;
            string name = o.name == "Main Camera" ? "music" : o.name;
            volumes.Add(name + " " + Number(source.volume));
            if (source.plays > 0) played.Add(name + " x" + source.plays + " (volume " + Number(source.volume) + ")");
            source.plays = 0;
        }
        output.WriteLine("volumes: " + string.Join(", ", volumes));
        output.WriteLine("sounds played: " + (played.Count == 0 ? "none" : string.Join(", ", played)));
    }

    private static void Put(char[,] view, Vector3 cam, float x, float y, char c) {
        int col = (int)Math.Floor(x - (cam.x - 16));
        int row = (int)Math.Floor(cam.y + 9 - y);
        if (row >= 0 && row < 18 && col >= 0 && col < 32) view[row, col] = c;
    }
}
