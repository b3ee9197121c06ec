/*
 * Tests the level as a player meets it. Each test starts a fresh GameRun and reads the text that
 * show prints: view rows, windows with their items, the camera position, and sound volumes and
 * plays. Settings come in through the PlayerPrefs.txt text the GameRun writes. Passing null keeps
 * the file an earlier run saved, which is how lasting settings are tested. Frames last 0.02 s, and
 * the camera starts at 16.5, 155.5 in world units.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level loads; its screens, camera and sounds work.</summary>
public class LevelTests {
    [Fact]
    public void StartShowsTheGroundTheShopAndTheWindows() {
        var game = new GameRun();
        string screen = game.Run("frames 1\nshow");
        var view = GameRun.View(screen);
        // The shop's row is the first view row with $ in column 15, the shop's column.
        int shopRow = view.FindIndex(row => row[15] == '$');
        Assert.True(shopRow >= 0);
        string column = new string(view.Skip(shopRow + 1).Select(row => row[15]).ToArray()).Trim();
        // Top down, the column under the shop must read one or more ~, then %, then only # or
        // lowercase letters to the last row shown.
        Assert.Matches("^~+%+[#a-z]+$", column);
        Assert.Equal("Selected: None.\n[None]\n", GameRun.Window(screen, "Worker Control"));
        string ores = GameRun.Window(screen, "Ores");
        Assert.StartsWith("Money: £10000\nExpenses: £0\nExpenses Charged In: 120 seconds\nCoal: 0\n[Sell]\nIron: 0\n", ores);
        // There is one Sell button for each of the ten ores.
        Assert.Equal(10, ores.Split('\n').Count(l => l == "[Sell]"));
        Assert.EndsWith("Diamonds: 0\n[Sell]\n[Show Prices]\n[Sell All]\nPrices Change in: 30 seconds\nRefinery Multiplier: 1x\n", ores);
        byte[] blocks = WorldGenerator.blocks.Cast<byte>().ToArray();
        // Generation must place ores (ids 4 to 13) and at least one block of 129 or 130.
        Assert.Contains(blocks, b => b >= 4 && b <= 13);
        Assert.Contains(blocks, b => b == 129 || b == 130);
        GameObject world = GameObject.Find("World");
        // The world mesh has one quad of four vertices for each block that is not air (0).
        Assert.Equal(4 * blocks.Count(b => b != 0), world.GetComponent<MeshFilter>().mesh.vertices.Length);
        Assert.NotEmpty(world.GetComponent<MeshCollider>().sharedMesh.triangles);
    }

    [Fact]
    public void HeldKeysStepTheCameraAndStopAtTheEdges() {
        var game = new GameRun();
        // Holding right steps at once to 17.5, moves no further within the next 0.1 s, and steps
        // once more by 0.3 s.
        string log = game.Run("frames 1\nhold right\nframes 1\nshow\nframes 5\nshow\nframes 10\nshow");
        Assert.Contains("log: Camera moved right", log);
        Assert.Equal(new[] { "camera: 17.5, 155.5", "camera: 17.5, 155.5", "camera: 18.5, 155.5" }, log.Split('\n').Where(l => l.StartsWith("camera")));
        // Held long enough, each direction stops at its edge: 32.5 to the right, 16.5 to the left
        // (the start), and 164.5 upward with w.
        Assert.Contains("camera: 32.5, 155.5", game.Run("frames 1000\nshow"));
        Assert.Contains("camera: 16.5, 155.5", game.Run("release right\nhold left\nframes 1000\nshow"));
        Assert.Contains("camera: 16.5, 164.5", game.Run("release left\nhold w\nframes 1000\nshow"));
    }

    [Fact]
    public void DraggingWithTheRightButtonMovesTheCameraTheOtherWay() {
        var game = new GameRun();
        // Dragging 40 pixels left moves the camera right, to 17.6. Dragging on to the screen's
        // left edge pins it at the right limit of 32.5.
        Assert.Contains("camera: 17.6, 155.5", game.Run("mouse 640 360\nframes 1\npress right\nmouse 600 360\nframes 1\nshow"));
        Assert.Contains("camera: 32.5, 155.5", game.Run("mouse 0 360\nframes 1\nshow"));
        var still = new GameRun("camMouse=0\ncamWASD=0");
        // With both mouse and key moving switched off, neither the drag nor holding d moves the
        // camera.
        Assert.Contains("camera: 16.5, 155.5", still.Run("mouse 640 360\nframes 1\npress right\nhold d\nmouse 600 300\nframes 20\nshow"));
    }

    [Fact]
    public void AClickPlaysTheClickSoundAndVolumesFollowTheSettings() {
        var game = new GameRun("musicVol=0.2\nsfxVol=0.4");
        string screen = game.Run("frames 1\nmouse 100 100\nclick\nframes 2\nshow");
        // musicVol sets the music source and sfxVol sets all three effect sources. A click
        // anywhere plays clickSound once at that volume.
        Assert.Contains("volumes: music 0.2, clickSound 0.4, hitSound 0.4, moneySound 0.4", screen);
        Assert.Contains("sounds played: clickSound x1 (volume 0.4)\n", screen);
    }

    [Fact]
    public void EscapePausesTheLevelAndThePauseMenuWorks() {
        var game = new GameRun();
        game.Run("frames 1\nkey escape\nframes 1");
        string paused = game.Run("hold right\nframes 200\nshow");
        // While paused, 200 frames of holding right leave the camera at its start and the Ores
        // window hidden.
        Assert.Contains("camera: 16.5, 155.5", paused);
        Assert.Contains("screen:\n  Pause Menu\n  [Continue]\n  [Restart]\n  [Options]\n  [Guide]\n  [Info]\n  [Main Menu]\n  [Exit]\n", paused);
        Assert.Null(GameRun.Window(paused, "Ores"));
        // The timer still reads 30 seconds after Continue, so the 4 s spent paused did not count
        // the price timer down.
        Assert.Contains("Prices Change in: 30 seconds", game.Run("release right\nbutton Continue\nframes 2\nshow"));
        // Escape toggles: the first press opens the pause menu, and the next closes it and brings
        // the Ores window back.
        Assert.Contains("Pause Menu", game.Run("key escape\nframes 1\nshow"));
        Assert.Contains("window: Ores", game.Run("key escape\nframes 1\nshow"));
        byte[,] oldWorld = WorldGenerator.blocks;
        game.Run("key escape\nframes 1");
        Assert.Contains("Level 1 loaded again.", game.Press("Restart"));
        Assert.Contains("window: Ores", game.Run("frames 1\nshow"));
        // Restart builds a new block array and writes tutorial=0 to the settings file.
        Assert.NotSame(oldWorld, WorldGenerator.blocks);
        Assert.Contains("tutorial=0", File.ReadAllText("PlayerPrefs.txt"));
        game.Run("key escape\nframes 1");
        Assert.Contains("main menu (level 0)", game.Press("Main Menu"));
        // Main Menu ends the player but leaves isRunning true. In another run, Exit prints quit
        // and ends the player too.
        Assert.True(game.player.ended);
        Assert.True(GUIScript.isRunning);
        var other = new GameRun();
        Assert.Contains("quit", other.Run("frames 1\nkey escape\nframes 1\nbutton Exit\nframes 1"));
        Assert.True(other.player.ended);
    }

    [Fact]
    public void OptionsAreStoredAtOnceTakeEffectAndLast() {
        var game = new GameRun();
        game.Run("frames 1\nkey escape\nframes 1\nbutton Options\nframes 1");
        string audio = game.Run("slider 1 0.3\nframes 1\nslider 2 0.6\nframes 2\nshow");
        // The music slider runs from 0 to 0.7 and the effects slider from 0 to 1. Both apply to
        // the sources at once.
        Assert.Contains("<slider 0.3 (0..0.7)>", audio);
        Assert.Contains("<slider 0.6 (0..1)>", audio);
        Assert.Contains("volumes: music 0.3, clickSound 0.6,", audio);
        string controls = game.Run("button - Controls -\nframes 1\ntoggle 1\nframes 1\nslider 1 200\nframes 2\nshow");
        // On the controls tab, toggle 1 switches mouse moving off and slider 1 sets the move
        // speed, in a range of 50 to 250. The toggle is already stored in PlayerPrefs.txt before
        // the menu is left.
        Assert.Contains("<toggle off> \n  Camera WASD/Arrow Keys Moving: \n  <toggle on> \n  Camera Move Speed: \n  <slider 200 (50..250)>", controls);
        Assert.Contains("camMouse=0", File.ReadAllText("PlayerPrefs.txt"));
        Assert.Contains("Pause Menu", game.Press("Exit") + game.Run("show"));
        // camSpeed 200 halves the step delay: one step at once, the next after 0.1 s.
        Assert.Contains("camera: 18.5, 155.5", game.Run("key escape\nframes 1\nhold right\nframes 6\nshow"));
        // null keeps the saved file, so the new run starts with the stored volumes and with
        // dragging switched off.
        var next = new GameRun(null);
        Assert.Contains("volumes: music 0.3, clickSound 0.6,", next.Run("frames 1\nshow"));
        Assert.Contains("camera: 16.5, 155.5", next.Run("mouse 640 360\nframes 1\npress right\nmouse 600 360\nframes 1\nshow"));
    }

    [Fact]
    public void GuideAndInfoShowTheirTexts() {
        var game = new GameRun();
        game.Run("frames 1\nkey escape\nframes 1");
        Assert.Contains("SECTION 1: Starting Out.", game.Press("Guide") + game.Run("show"));
        Assert.Contains("SECTION 2: Mining Automation.", game.Press("- Mining Automation -") + game.Run("show"));
        Assert.Contains("SECTION 3: Game Winning.", game.Press("- Game Winning -") + game.Run("show"));
        Assert.Contains("SECTION 1: Starting Out.", game.Press("- Starting Out -") + game.Run("show"));
        game.Press("Exit");
        string info = game.Press("Info") + game.Run("show");
        Assert.Contains("window: Information", info);
        Assert.Contains("To Win, all ores must be removed from the ground.", info);
        Assert.Contains("Pause Menu", game.Press("Exit") + game.Run("show"));
    }

    [Fact]
    public void TheTutorialStepsThroughItsSections() {
        var game = new GameRun("tutorial=1");
        string first = GameRun.Window(game.Run("frames 1\nshow"), "TUTORIAL");
        Assert.StartsWith("Welcome To", first);
        Assert.EndsWith("[Next]\n[Close]\n", first);
        // Eight Next presses go from the welcome section to the last one. Previous from there
        // shows Part 6.
        for (int i = 0; i < 8; i++) game.Press("Next");
        string last = GameRun.Window(game.Run("show"), "TUTORIAL");
        Assert.StartsWith("Thats it for this tutorial", last);
        Assert.EndsWith("[Previous]\n[Restart]\n[Close]\n", last);
        game.Press("Previous");
        Assert.StartsWith("Part 6: Drilling!", GameRun.Window(game.Run("show"), "TUTORIAL"));
        game.Press("Next");
        // Restart on the last section reloads level 1 and stores tutorial=0, so the tutorial does
        // not come back after the reload.
        Assert.Contains("Level 1 loaded again.", game.Press("Restart"));
        Assert.Contains("tutorial=0", File.ReadAllText("PlayerPrefs.txt"));
        Assert.Null(GameRun.Window(game.Run("frames 1\nshow"), "TUTORIAL"));
        var closing = new GameRun("tutorial=1");
        closing.Run("frames 1");
        // Close also stores tutorial=0.
        closing.Press("Close");
        Assert.Null(GameRun.Window(closing.Run("show"), "TUTORIAL"));
        Assert.Contains("tutorial=0", File.ReadAllText("PlayerPrefs.txt"));
    }

    [Fact]
    public void ClickingTheShopOpensItsTabsOfOffers() {
        var game = new GameRun();
        game.Flatten();
        game.Click(15, 161);
        foreach (string tab in new[] { "Digger", "Builder", "Driller", "Refiner" }) {
            string shop = GameRun.Window(game.Press(tab) + game.Run("show"), "Shop");
            Assert.StartsWith("[Digger]\n[Builder]\n[Driller]\n[Refiner]\n", shop);
            // Each tab keeps the four tab buttons at the top and lists three offers of its own
            // type. Each offer has a name, speeds, price, wages and a Hire button.
            Assert.Equal(3, shop.Split('\n').Count(l => l == "Type: " + tab));
            Assert.Matches("(Type: " + tab + @"\n\[image\]\nName: [A-Z][a-z]+ [A-Z][a-z]+\nWork Speed: [0-9.]+\nWalk Speed: [0-9.]+\nPrice: £[0-9.]+\nWages: £[0-9.]+\n\[Hire\]\n){3}\[Exit\]\n$", shop);
        }
        // While the shop is open, a click on the world does nothing: the hired worker is not selected.
        game.Press("Digger");
        game.Press("Hire");
        game.Click(14, 161);
        Assert.Null(GameRun.Window(game.Run("show"), "Selected Worker"));
        game.Press("Exit");
        Assert.Null(GameRun.Window(game.Run("show"), "Shop"));
        // Once the shop is closed, clicking the block beside it selects the hired digger.
        Assert.Contains("Employee Type: Digger", GameRun.Window(game.Click(14, 161) + game.Run("show"), "Selected Worker"));
    }
}
