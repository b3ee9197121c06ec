/*
 * Tests the game's money side by driving a GameRun. Each test builds a fresh run and often
 * flattens the ground or writes room blocks straight into WorldGenerator.blocks. It then runs
 * frames and reads the printed screen, the Ore component of the World object and the static Money
 * and GUIScript fields. A frame lasts 0.02 s in this host, so frame counts stand for times: 500
 * frames are 10 s and 25 frames are half a second. Workers are hired through the shop at block
 * (15, 161). A worker is ordered by selecting it, pressing Go To and clicking a block.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Refinery, drill, ore market, expenses, the end screens, the money format and a new game on reload.</summary>
public class EconomyTests {
    private static Ore Ores() { return GameObject.Find("World").GetComponent<Ore>(); }

    /// <summary>Hires a worker of the tab, selects it and sends it with Go To to the block (x, 161).</summary>
    private static ManScript SendInto(GameRun game, string tab, int x) {
        ManScript man = game.HireAndSelect(tab);
        game.Press("Go To");
        // Row 161 is the air row on Flatten's grass, the row the shop stands in, so the worker
        // walks along the surface to column x.
        game.Click(x, 161);
        game.Press("Deselect");
        return man;
    }

    [Fact]
    public void ARefinerInARefineryRaisesTheMultiplierWhichFallsBackWithoutHim() {
        var game = new GameRun();
        game.Flatten();
        // The refinery block sits two columns right of the shop, on the refiner's path.
        WorldGenerator.blocks[17, 161] = 202;
        ManScript refiner = SendInto(game, "Refiner", 17);
        game.Run("frames 500");
        // After 500 frames (10 s) the refiner has walked over and raised the multiplier past 1.05,
        // which the Ores window shows as 1.1x or more.
        Assert.Equal(18, refiner.transform.position.x, 0.2f);
        float raised = Ores().refineryValue;
        Assert.True(raised > 1.05f);
        Assert.Matches(@"Refinery Multiplier: 1\.[1-9]x", game.Run("show"));
        // Clicking block 17 selects the refiner standing there, and Go To sends it to the plain
        // block 22. 30 s later the multiplier is back at 1, within 0.01.
        game.Click(17, 161);
        game.Press("Go To");
        game.Click(22, 161);
        game.Run("frames 1500");
        Assert.InRange(Ores().refineryValue, 1, 1.01f);
        Assert.Contains("Refinery Multiplier: 1x", game.Run("show"));
    }

    [Fact]
    public void ADrillerInADrillRoomDrillsItsColumnDownToTheBottom() {
        var game = new GameRun();
        game.Flatten();
        WorldGenerator.SetBlockAt(19, 161, 220);
        // The ore block 4 and a 129 block lie in the drill's column just under the surface. The
        // ore later shows as Coal: 1.
        WorldGenerator.blocks[19, 157] = 4;
        WorldGenerator.blocks[19, 158] = 129;
        ManScript driller = SendInto(game, "Driller", 19);
        driller.workSpeed = 2;
        // Runs single frames until block 156, the dirt below both, stops being 2, capped at 5000
        // frames (100 s).
        for (int i = 0; i < 5000 && WorldGenerator.blocks[19, 156] == 2; i++) game.Run("frames 1");
        // Reverse gives y 160 down to 156. The grass and dirt became 224, the 129 and the ore
        // became 222, and 228 marks the lowest drilled block.
        Assert.Equal(new byte[] { 224, 224, 222, 222, 228 }, Enumerable.Range(156, 5).Reverse().Select(y => WorldGenerator.blocks[19, y]));
        string screen = game.Run("frames 1\nshow");
        Assert.Equal("L||||V", string.Concat(GameRun.View(screen).Skip(3).Take(6).Select(row => row[19])));
        Assert.Contains("Coal: 1\n", screen);
        // At speed 200, a further 20 s drill the column to the bottom: 226 in row 0, with shaft
        // block 222 just above it.
        driller.workSpeed = 200;
        game.Run("frames 1000");
        Assert.Equal(226, WorldGenerator.blocks[19, 0]);
        Assert.Equal(222, WorldGenerator.blocks[19, 1]);
    }

    [Fact]
    public void PricesAreSetAndOresSellAtPriceTimesTheMultiplier() {
        var game = new GameRun();
        game.Run("frames 1");
        Ore ore = Ores();
        Assert.All(Enumerable.Range(2, 10), i => Assert.True(ore.getPrice((byte)i) > 30));
        Assert.InRange(ore.timeTillUpdate, 24.9f, 34);
        string prices = GameRun.Window(game.Press("Show Prices") + game.Run("show"), "Ores");
        Assert.Contains("Coal: " + MyUtil.ToMoney(ore.getPrice(2)) + "\nIron: ", prices);
        Assert.Contains("Diamonds: " + MyUtil.ToMoney(ore.getPrice(11)) + "\n[Show Amounts]\n", prices);
        Assert.Contains("Coal: 0\n", game.Press("Show Amounts") + game.Run("show"));
        ore.addOre(3, 4);
        ore.addOre(5, 2);
        ore.refineryValue = 1.5f;
        double money = Money.money;
        // Sell 2 is the second Sell button in the Ores window, the one for ore 3, which follows
        // Coal (ore 2).
        string sold = game.Run("button Sell 2\nframes 1\nshow");
        // The multiplier decays in the frame's Update, before the sale in its GUI pass.
        Assert.Equal(money + ore.getPrice(3) * ore.refineryValue * 4, Money.money, 2);
        Assert.Contains("moneySound x1", sold);
        Assert.Equal(0, ore.getOre(3));
        ore.refineryValue = 1;
        double expected = Money.money + ore.getPrice(5) * 2;
        // Sell All sells the two units of ore 5 at a multiplier of 1. Unlike a single Sell, it
        // plays no sound.
        sold = game.Run("button Sell All\nframes 1\nshow");
        Assert.Equal(expected, Money.money, 2);
        Assert.Equal(0, ore.getOre(5));
        Assert.Contains("sounds played: none", sold);
        // One 0.02 s frame takes the countdown past zero, and that changes the prices.
        ore.timeTillUpdate = 0.01f;
        float coal = ore.getPrice(2);
        game.Run("frames 1");
        Assert.NotEqual(coal, ore.getPrice(2));
    }

    [Fact]
    public void ExpensesAreChargedEvery120SecondsAndBankruptcyEndsTheGame() {
        var game = new GameRun();
        game.Run("frames 1");
        // With 1000 money and 300 expenses, one charge leaves 700 and resets the countdown to 120
        // s. About 1 s after the start, the window reads 119.
        Money.expenses = 300;
        Money.money = 1000;
        Assert.Contains("Expenses Charged In: 119 seconds", game.Run("frames 50\nshow"));
        Money.timeUntilCharge = 0.5f;
        game.Run("frames 25");
        Assert.Equal(700, Money.money);
        Assert.Equal(120, Money.timeUntilCharge, 0.1f);
        Money.timeUntilCharge = 0.5f;
        // 100 minus the 300 charge goes below zero, which sets bankrupt.
        Money.money = 100;
        string screen = game.Run("frames 26\nshow");
        Assert.True(GUIScript.bankrupt);
        Assert.Contains("window:  \n  You currently have no money, and you have lost the game.\n  Try and manage your money better next time.\n  [Play Again]\n  [Main Menu]\n", screen);
        Assert.Contains("Level 1 loaded again.", game.Press("Play Again"));
        Assert.False(GUIScript.bankrupt);
        game.Run("frames 1");
        // The balance is negative again, so the bankrupt window with its Main Menu button comes
        // back, and that button loads level 0.
        Money.money = -1;
        game.Run("frames 1");
        Assert.Contains("main menu (level 0)", game.Press("Main Menu"));
    }

    [Fact]
    public void WithNoOreLeftOnlyTheWinWindowShows() {
        var game = new GameRun();
        game.Run("frames 1");
        for (int x = 0; x < WorldGenerator.worldWidth; x++) {
            for (int y = 0; y < WorldGenerator.worldHeight; y++) {
                // Block ids 4 to 13 are the ores, and turning each into 1 leaves no ore in the
                // ground.
                if (WorldGenerator.blocks[x, y] > 3 && WorldGenerator.blocks[x, y] < 14) WorldGenerator.blocks[x, y] = 1;
            }
        }
        Assert.False(GUIScript.hasWon);
        string screen = game.Run("frames 500\nshow");
        Assert.True(GUIScript.hasWon);
        Assert.Null(GameRun.Window(screen, "Ores"));
        Assert.Null(GameRun.Window(screen, "Worker Control"));
        Assert.Contains("window:  \n  You Won!\n", screen);
        Assert.Contains("main menu (level 0)", game.Press("Main Menu"));
    }

    [Fact]
    public void MoneyShowsItsCents() {
        // Amounts with cents get two decimals (41.1 gives 41.10) and whole ones get none (7.0
        // gives £7). 0.994 rounds to 0.99, and a minus sign follows the pound sign.
        Assert.Equal("£3.05", MyUtil.ToMoney(3.05f));
        Assert.Equal("£41.10", MyUtil.ToMoney(41.1f));
        Assert.Equal("£70.35", MyUtil.ToMoney(70.35));
        Assert.Equal("£3.05", MyUtil.ToMoney(3.05));
        Assert.Equal("£7", MyUtil.ToMoney(7.0));
        Assert.Equal("£0.99", MyUtil.ToMoney(0.994f));
        Assert.Equal("£-3.50", MyUtil.ToMoney(-3.5f));
        Assert.Equal("£-0.05", MyUtil.ToMoney(-0.05));
    }

    [Fact]
    public void RestartAndPlayAgainStartANewGame() {
        var game = new GameRun();
        game.Flatten();
        game.HireAndSelect("Digger");
        game.Click(15, 161);
        // Spoils the state first: a selected digger, a click on the shop, negative money and a win
        // flag. Escape then opens the pause menu that holds Restart.
        Money.money = -5;
        GUIScript.hasWon = true;
        game.Run("frames 1\nkey escape\nframes 1");
        game.Press("Restart");
        Assert.Equal(10000, Money.money);
        Assert.Equal(0, Money.expenses);
        Assert.False(GUIScript.bankrupt || GUIScript.hasWon || GUIScript.shopWindow);
        // 255 and 100000 are the no-selection values a new GameRun also starts with.
        Assert.Equal(255, GUIScript.selectedWorkerType);
        Assert.Equal(100000, GUIScript.selectedWorkerId);
        string screen = game.Run("show");
        Assert.Contains("Money: £10000\nExpenses: £0\n", GameRun.Window(screen, "Ores"));
        Assert.Null(GameRun.Window(screen, "Shop"));
    }
}
