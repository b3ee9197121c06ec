using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the level through the Player's own scene and commands, in this process.</summary>
public class GameRun {
    private readonly StringWriter output = new StringWriter();
    public readonly Player player;

    /// <summary>A new run with these settings (null keeps PlayerPrefs.txt as it is).</summary>
    public GameRun(string prefs = "") {
        if (prefs != null) File.WriteAllText("PlayerPrefs.txt", prefs);
        // The game keeps its state in static fields: a new run sets back the ones the tests rely on.
        GUIScript.isRunning = true;
        GUIScript.shopWindow = false;
        GUIScript.bankrupt = false;
        GUIScript.hasWon = false;
        GUIScript.orePrices = false;
        GUIScript.tutorialSect = 0;
        GUIScript.selectedWorkerType = 255;
        GUIScript.selectedWorkerId = 100000;
        GUIScript.selectedWorkerMode = 0;
        Money.money = 10000;
        Money.expenses = 0;
        Money.timeUntilCharge = 0;
        foreach (var workers in new System.Collections.IDictionary[] { WorkerPool.diggers, WorkerPool.diggerScripts, WorkerPool.builders, WorkerPool.builderScripts, WorkerPool.drillers, WorkerPool.drillerScripts, WorkerPool.refiners, WorkerPool.refinerScripts }) {
            workers.Clear();
        }
        player = new Player(output);
    }

    /// <summary>Runs the commands, one a line, and returns what they printed.</summary>
    public string Run(string commands) {
        int start = output.GetStringBuilder().Length;
        foreach (string line in commands.Split('\n')) player.Execute(line);
        return output.ToString().Substring(start);
    }

    /// <summary>The items of a window in a screen that `show` printed, one a line, or null.</summary>
    public static string Window(string screen, string title) {
        string[] lines = screen.Split('\n');
        int at = System.Array.IndexOf(lines, "window: " + title);
        if (at < 0) return null;
        return string.Join("\n", lines.Skip(at + 1).TakeWhile(l => l.StartsWith("  ")).Select(l => l.Substring(2))) + "\n";
    }

    /// <summary>The view's rows in a screen that `show` printed.</summary>
    public static List<string> View(string screen) {
        return screen.Split('\n').Where(l => l.StartsWith("|")).Select(l => l.Trim('|')).ToList();
    }

    /// <summary>Flat grass at y 160 over dirt, air above and the shop at (15, 161); the camera is where it starts.</summary>
    public void Flatten() {
        Run("frames 1");
        for (int x = 0; x < WorldGenerator.worldWidth; x++) {
            for (int y = 140; y < WorldGenerator.worldHeight; y++) {
                WorldGenerator.blocks[x, y] = (byte)(y < 160 ? 2 : y == 160 ? 3 : 0);
            }
        }
        WorldGenerator.blocks[15, 161] = 201;
        WorldGenerator.update = true;
        Run("frames 1");
    }

    /// <summary>Clicks the centre of a block while the camera is where it starts.</summary>
    public string Click(int blockX, int blockY) {
        return Run("mouse " + (40 * blockX + 20) + " " + (blockY - 146.5f) * 40 + "\nframes 1\nclick\nframes 2");
    }

    /// <summary>Presses a button, and runs one more frame to draw what it changed.</summary>
    public string Press(string button) {
        return Run("button " + button + "\nframes 2");
    }

    /// <summary>Hires the first offer of the shop's tab and closes the shop; the worker's script.</summary>
    public ManScript Hire(string tab) {
        Click(15, 161);
        Press(tab);
        Press("Hire");
        Press("Exit");
        GameObject newest = Host.Objects.LastOrDefault(o => o.GetComponent<ManScript>() != null);
        return newest == null ? null : newest.GetComponent<ManScript>();
    }

    /// <summary>Hires the first offer of the tab, lets the worker land beside the shop and selects it.</summary>
    public ManScript HireAndSelect(string tab) {
        ManScript man = Hire(tab);
        Run("frames 25");
        Click(14, 161);
        return man;
    }
}
