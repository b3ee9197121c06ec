/*
 * Xunit tests that drive a GameRun on flattened ground through hiring, selecting, Go To, Break,
 * Build, Cancel, Deselect and FIRE, then check world blocks, money, expenses, job queues, worker
 * positions and the text of the rendered screen. Each test starts from FlatGame and sets Money or
 * blocks directly where a case needs them; GameRun.Window and GameRun.View pick a named window or
 * a character grid out of a "show" dump.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Hiring, selecting and commanding the workers, on flat ground (grass at y 160, the shop at 15, 161).</summary>
public class WorkerTests {
    /// <summary>
    /// Builds a fresh run with flattened terrain, so each test starts from the same ground.
    /// </summary>
    private static GameRun FlatGame() {
        var game = new GameRun();
        game.Flatten();
        return game;
    }

    [Fact]
    public void HiringTakesThePriceAndPutsTheWorkerBesideTheShop() {
        var game = FlatGame();
        // The tab names follow the order of the four offers gui.rndWorkerA, D, G and J, so
        // tabs[type] hires offers[type].
        string[] tabs = { "Digger", "Builder", "Driller", "Refiner" };
        for (byte type = 0; type < 4; type++) {
            GUIScript gui = GameObject.Find("World").GetComponent<GUIScript>();
            worker offer = new[] { gui.rndWorkerA, gui.rndWorkerD, gui.rndWorkerG, gui.rndWorkerJ }[type];
            double money = Money.money, expenses = Money.expenses;
            ManScript man = game.Hire(tabs[type]);
            // The ids do not follow the tab order: Digger 0, Builder 1, Driller 3, Refiner 2.
            Assert.Equal(new[] { 0, 1, 3, 2 }[type], man.manTypeId);
            Assert.Equal(offer.name, man.name);
            Assert.Equal(money - offer.getPrice(), Money.money, 3);
            // Expenses rise by a ninth of the price, so a 900 price adds 100.
            Assert.Equal(expenses + offer.getPrice() / 9, Money.expenses, 3);
            // After a hire the GUI slot holds a new offer object, not the one just bought.
            Assert.NotSame(offer, new[] { gui.rndWorkerA, gui.rndWorkerD, gui.rndWorkerG, gui.rndWorkerJ }[type]);
        }
        string screen = game.Run("frames 25\nshow");
        Assert.Contains("sounds played: clickSound x4 (volume 1), moneySound x4 (volume 1)", screen);
        // The cell beside the shop shows one of the four worker letters, with '~' beneath it.
        Assert.Contains(GameRun.View(screen)[3][14], "DBRL");
        Assert.Equal('~', GameRun.View(screen)[4][14]);
        foreach (GameObject o in Host.Objects.Where(o => o.GetComponent<ManScript>() != null)) {
            Assert.Equal(15, o.transform.position.x);
            // All four workers stand at x 15, y 160.95, which is 0.95 above the grass row at 160.
            Assert.Equal(160.95, o.transform.position.y, 0.001f);
        }
    }

    [Fact]
    public void WithoutTheMoneyHiringDoesNothingAndTheDiggerOffersChangeEvery30Seconds() {
        var game = FlatGame();
        GUIScript gui = GameObject.Find("World").GetComponent<GUIScript>();
        // 100 is assumed to be below any digger price, so the hire is refused.
        Money.money = 100;
        worker digger = gui.rndWorkerA, driller = gui.rndWorkerG;
        game.Hire("Digger");
        Assert.Equal(100, Money.money);
        // A refused hire leaves the offer in place; only time replaces it.
        Assert.Same(digger, gui.rndWorkerA);
        // After 1500 frames the digger offer has changed while the driller offer is still the same
        // object.
        game.Run("frames 1500");
        Assert.NotSame(digger, gui.rndWorkerA);
        Assert.Same(driller, gui.rndWorkerG);
    }

    [Fact]
    public void ClickingAWorkerSelectsIt() {
        var game = FlatGame();
        ManScript digger = game.Hire("Digger");
        game.Run("frames 25");
        string screen = game.Click(14, 161) + game.Run("show");
        // A digger's control window lists Break, while the builder's lists Build.
        Assert.Equal("Employee Name: " + digger.name + "\nEmployee Type: Digger\nEmployee ID: 1\n[Deselect]\n[FIRE]\n", GameRun.Window(screen, "Selected Worker"));
        Assert.Equal("Selected: None.\n[None]\n[Go To]\n[Break]\n", GameRun.Window(screen, "Worker Control"));
        game.Press("Go To");
        Assert.StartsWith("Selected: Go To.", GameRun.Window(game.Run("show"), "Worker Control"));
        game = FlatGame();
        game.Hire("Builder");
        game.Run("frames 25");
        screen = game.Click(14, 161) + game.Run("show");
        Assert.Contains("Employee Type: Builder\nEmployee ID: 1\n", GameRun.Window(screen, "Selected Worker"));
        Assert.Equal("Selected: None.\n[None]\n[Go To]\n[Build]\n", GameRun.Window(screen, "Worker Control"));
    }

    [Fact]
    public void GoToWalksJumpsOntoAStepAndStopsOnTheColumn() {
        var game = FlatGame();
        // These two blocks at 11 and 12 form a one-block step on top of the grass.
        WorldGenerator.blocks[11, 161] = 3;
        WorldGenerator.blocks[12, 161] = 3;
        // Direct writes to blocks are followed by update = true in these tests.
        WorldGenerator.update = true;
        ManScript digger = game.HireAndSelect("Digger");
        game.Press("Go To");
        game.Click(11, 162);
        // Splitting on "ID: 1\n" keeps only the job list and the buttons below the header.
        Assert.Equal("1: Job: Go To\n[Cancel Current Job]\n[Deselect]\n[FIRE]\n", GameRun.Window(game.Run("show"), "Selected Worker").Split(new[] { "ID: 1\n" }, 2, System.StringSplitOptions.None)[1]);
        game.Click(16, 161);
        game.Click(17, 161);
        game.Click(18, 161);
        game.Click(19, 161);
        game.Click(20, 161);
        Assert.Contains("1: Job: Go To\n2: Job: Go To\n3: Job: Go To\n4: Job: Go To\n5: Job: Go To\n[Cancel", GameRun.Window(game.Run("show"), "Selected Worker"));
        // The frame in which the next job is taken, the first has ended where the worker stands.
        for (int i = 0; i < 1000 && digger.jobList.Count == 5; i++) game.Run("frames 1");
        Assert.Equal(12, digger.transform.position.x, 0.2f);
        // y 161.95 is one block above the flat-ground 160.95, so the worker is standing on the
        // step.
        Assert.Equal(161.95, digger.transform.position.y, 0.01f);
        Assert.Equal('D', GameRun.View(game.Run("show"))[2][11]);
    }

    [Fact]
    public void BreakDigsTheClickedBlocksIntoBackWallsAndCountsOres() {
        var game = FlatGame();
        WorldGenerator.blocks[17, 161] = 4;
        for (int x = 10; x <= 12; x++) WorldGenerator.blocks[x, 161] = 1;
        WorldGenerator.update = true;
        ManScript digger = game.HireAndSelect("Digger");
        game.Press("Break");
        game.Click(17, 161);
        // A single Break click on an idle digger leaves the queue empty.
        Assert.Empty(digger.jobList);
        game.Run("frames 300");
        // After 300 frames the cell holds 129, and the Coal count and one hitSound confirm the dig
        // of the block set to 4.
        Assert.Equal(129, WorldGenerator.blocks[17, 161]);
        string screen = game.Run("show");
        Assert.Contains("Coal: 1\n", screen);
        Assert.Contains("hitSound x1", screen);
        Assert.Equal('.', GameRun.View(screen)[3][17]);
        // Dragging over three blocks: the press queues the first, releasing hands the other two to the digger.
        game.Run("mouse 500 580\nframes 1\npress left\nframes 2\nmouse 460 580\nframes 1\nmouse 420 580\nframes 1\nmouse 425 580\nframes 1\nrelease left\nframes 1");
        // The drag ran from right to left, so 12 is dug first and 11 and 10 wait in that order.
        Assert.Equal(12, digger.currentJob.location.x);
        Assert.Equal(new[] { 11f, 10f }, digger.jobList.Select(j => j.location.x));
        game.Run("frames 1500");
        Assert.Equal(new byte[] { 129, 129, 129 }, new[] { WorldGenerator.blocks[10, 161], WorldGenerator.blocks[11, 161], WorldGenerator.blocks[12, 161] });
        // The ground at 16,160 keeps its value 3 through these digs.
        Assert.Equal(3, WorldGenerator.blocks[16, 160]);
        // Breaking down: the block under the digger, then the one under that (coal).
        int column = Mathf.RoundToInt(digger.transform.position.x) - 1;
        WorldGenerator.blocks[column, 159] = 4;
        WorldGenerator.update = true;
        game.Click(column, 160);
        game.Click(column, 159);
        game.Run("frames 600");
        // The cell the digger stood on becomes 131, the deeper coal cell 129.
        Assert.Equal(new byte[] { 131, 129 }, new[] { WorldGenerator.blocks[column, 160], WorldGenerator.blocks[column, 159] });
        // 158.95 is two blocks below 160.95: the digger dropped into both holes.
        Assert.Equal(158.95, digger.transform.position.y, 0.01f);
        Assert.Contains("Coal: 2\n", game.Run("show"));
    }

    [Fact]
    public void BuildPlacesStoneAndPaidBuildingsWhereTheCellTakesAnOrder() {
        var game = FlatGame();
        // Clearing 20,158 makes an empty cell under the ground for a placement that should not
        // take.
        WorldGenerator.blocks[20, 158] = 0;
        WorldGenerator.update = true;
        game.HireAndSelect("Builder");
        string screen = game.Press("Build") + game.Run("show");
        // Opening the build menu hides the Ores window.
        Assert.Null(GameRun.Window(screen, "Ores"));
        Assert.Contains("Build Menu:\n[Stone. Cost: Free]\n[Drill Room. Cost: £2,000]\n[Ore Refiner. Cost: £2,000]\n", GameRun.Window(screen, "Build Menu"));
        game.Press("Stone. Cost: Free");
        game.Click(12, 161);
        game.Run("frames 600");
        Assert.Equal(1, WorldGenerator.blocks[12, 161]);
        double money = Money.money;
        game.Press("Ore Refiner. Cost: £2,000");
        game.Click(17, 161);
        // The Ore Refiner's £2,000 is taken when the cell is clicked, before any building happens.
        Assert.Equal(money - 2000, Money.money, 3);
        game.Press("Drill Room. Cost: £2,000");
        game.Click(19, 161);
        game.Click(19, 160);
        game.Click(20, 158);
        // With 1500 left, the £2,000 Drill Room at 21,161 is refused and no money is taken.
        Money.money = 1500;
        game.Click(21, 161);
        Assert.Equal(1500, Money.money);
        game.Run("frames 3000");
        Assert.Equal(202, WorldGenerator.blocks[17, 161]);
        Assert.Equal(220, WorldGenerator.blocks[19, 161]);
        Assert.Equal(228, WorldGenerator.blocks[19, 160]);
        Assert.Equal(0, WorldGenerator.blocks[20, 158]);
        Assert.Equal(0, WorldGenerator.blocks[21, 161]);
        // Row 3 of the view shows two F or H characters.
        Assert.Equal(2, GameRun.View(game.Run("show"))[3].Count(c => c == 'F' || c == 'H'));
        WorldGenerator.SetBlockAt(5, 0, 220);
        // Row 0 is written as well.
        Assert.Equal(220, WorldGenerator.blocks[5, 0]);
    }

    [Fact]
    public void CancelStopsTheCurrentJobDeselectClosesAndFireRemovesTheWorker() {
        var game = FlatGame();
        ManScript digger = game.HireAndSelect("Digger");
        game.Press("Go To");
        game.Click(24, 161);
        game.Run("frames 25\nbutton Cancel Current Job\nframes 1");
        float x = digger.transform.position.x;
        Assert.False(digger.doingJob);
        // Cancelling mid-walk leaves the digger partway between the shop at 15 and the target at
        // 24.
        Assert.True(x > 15 && x < 24);
        game.Run("frames 10");
        // Ten more frames do not move it, so the cancelled walk does not resume.
        Assert.Equal(x, digger.transform.position.x);
        game.Click(24, 161);
        game.Click(8, 161);
        game.Run("frames 25");
        game.Press("Cancel Current Job");
        // Cancelling the walk to 24 promotes the queued job; its location is 9 for a click on
        // column 8.
        Assert.Equal(9, digger.currentJob.location.x);
        for (int i = 0; i < 1000 && digger.doingJob; i++) game.Run("frames 1");
        Assert.Equal(9, digger.transform.position.x, 0.2f);
        // A dig cancelled in its pause leaves the next dig its own pause.
        game.Press("Break");
        game.Click(8, 160);
        game.Press("Cancel Current Job");
        game.Run("frames 600");
        game.Click(8, 160);
        // Right after the second click the block is still 3, so the new dig waits through its own
        // pause.
        Assert.Equal(3, WorldGenerator.blocks[8, 160]);
        game.Run("frames 600");
        Assert.Equal(131, WorldGenerator.blocks[8, 160]);
        game.Press("Deselect");
        Assert.Null(GameRun.Window(game.Run("show"), "Selected Worker"));
        game.HireAndSelect("Builder");
        double expenses = Money.expenses;
        game.Press("FIRE");
        // Firing lowers expenses by myCost / 9 rounded to two places.
        Assert.Equal(expenses - MyUtil.RoundTo(WorkerPool.builderScripts[0].myCost / 9, 2), Money.expenses, 3);
        Assert.DoesNotContain(WorkerPool.builders[0], Host.Objects);
        // Only the fired builder leaves Host.Objects; the earlier digger is still there.
        Assert.Contains(WorkerPool.diggers[0], Host.Objects);
        // 255 is the value selectedWorkerType holds after firing, and the Selected Worker window
        // is gone.
        Assert.Equal(255, GUIScript.selectedWorkerType);
        Assert.Null(GameRun.Window(game.Run("show"), "Selected Worker"));
    }
}
