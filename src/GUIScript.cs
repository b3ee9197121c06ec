/*
 * Runs the game's on-screen interface. While the game runs, it draws the worker, ore or build,
 * shop, selected-worker, tutorial, win and bankrupt windows. While paused, it draws a pause menu
 * with info, guide and options pages. Update applies the queued moneyToAdd, toggles pause on
 * Escape, counts down the 30 second timer that rerolls shop offers, and corrects
 * selectedWorkerMode against selectedWorkerType before OnGUI draws. Selection, pause, shop,
 * end-of-game and window rects are static, so other scripts can read or set them, and mouseOverGUI
 * tells them whether a click landed on a window. Hiring charges Money, adds a wage to
 * Money.expenses and passes the offer to WorkerPool at shopPos; firing removes that wage and
 * destroys the worker object.
 */
using System;
using UnityEngine;

/// <summary>
/// Expects Ore and WorkerPool components on the same GameObject, since Start and every Hire button
/// fetch them with GetComponent.
/// </summary>
public class GUIScript : MonoBehaviour {

	// Button and label styles
	public GUISkin MyGUISkin;
	// worker shop variables
	private byte shopWorkerType;
	/// <summary>
	/// Grid position that hired workers spawn at. Each Hire button rounds both axes with
	/// Mathf.RoundToInt, which rounds halves to even, so (2.5, 3.5) becomes (2, 4). It is static
	/// and nothing here assigns it, so it stays (0, 0) until set from outside.
	/// </summary>
	public static Vector2 shopPos;
	/// <summary>
	/// Portraits drawn above each offer column, one per shop tab: tDigger for tab 0, tBuilder for
	/// 1, tDriller for 2 and tRefiner for 3.
	/// </summary>
	public Texture tDigger;
	public Texture tBuilder;
	public Texture tDriller;
	public Texture tRefiner;
	public worker rndWorkerA,rndWorkerB,rndWorkerC,rndWorkerD,rndWorkerE,rndWorkerF,rndWorkerG,rndWorkerH,rndWorkerI,rndWorkerJ,rndWorkerK,rndWorkerL;
	// Ore Stuff
	public float moneyToAdd;
	/// <summary>
	/// Ore component on this GameObject, fetched in Start. OreWindow reads counts, prices and
	/// refineryValue from it and sends sell requests to it.
	/// </summary>
	public Ore ore;
	/// <summary>
	/// Seconds left until the next reroll, shown as 'Prices Change in'. It starts from the
	/// inspector value, counts down only while the game runs, and gets 30 added each time it drops
	/// below zero.
	/// </summary>
	public float time;
	// Info and guide and options
	public bool info;
	/// <summary>
	/// Pause-page flags. OnGUI checks info, then guide, then options, so if more than one is set
	/// only the first page shows. Each page's Exit button clears its own flag to return to the main
	/// pause menu.
	/// </summary>
	public bool guide;
	public bool options;
	/// <summary>
	/// Current tab of the guide page and of the options page. Both keep their value while this
	/// component exists, so reopening a page shows the last tab viewed.
	/// </summary>
	public byte guideSect;
	public byte optionsSect;
	// the rect that the pause menu is in
	private Rect windowRect = new Rect(Screen.width / 4, Screen.height / 4, (Screen.width / 2), (Screen.height / 2));
	// Rects for different windows that can be moved.
	private static Rect workerControlRect = new Rect(Screen.width - 255, 20, 225, 125);
	/// <summary>
	/// The window rects are static, so positions the player drags survive both frames and a level
	/// reload. OnGUI clamps them inside scrw by scrh before each draw.
	/// </summary>
	private static Rect workerSelectedRect = new Rect(Screen.width - 270, 165, 250, 200);
	private static Rect buildWindowRect = new Rect(20, 20, 235, 520);
	/// <summary>
	/// Screen size is read once, when the static fields are first initialised. Every rect and
	/// layout area built from scrw and scrh keeps that size, while windowRect and the pause pages
	/// read Screen directly.
	/// </summary>
	public static float scrw = Screen.width;
	public static float scrh = Screen.height;
	/// <summary>
	/// Shop, win and bankrupt windows share this rect: centred horizontally, half the screen wide
	/// and 1/1.75 of its height. On 1920 by 1080 it is x 480, y 135 - 30 = 105, width 960 and
	/// height about 617.
	/// </summary>
	private static Rect shopWindowRect = new Rect(scrw / 4, (scrh / 8) - 30, scrw / 2, (scrh / 1.75f));
	// tutorial stuff
	private static Rect tutorialWindowRect = new Rect(scrw / 2, (scrh / 4) * 3 - 60, scrw / 2, (scrh / 4) + 60);
	// worker selection
	public static byte selectedWorkerMode = 0;
	/// <summary>
	/// 255 means no worker type is selected and 100000 means no worker id. The selected-worker
	/// window opens only when both differ from these values, and Deselect and FIRE reset both
	/// together.
	/// </summary>
	public static byte selectedWorkerType = 255;
	public static int selectedWorkerId = 100000;
	// building selection
	public static byte selectedBuildingID = 000; //see building id table
	// Misc
	public static bool isRunning = true;	// is the game running, or is it paused?
	/// <summary>
	/// When true, mouseOverGUI treats the whole screen as GUI, not just the shop rect.
	/// </summary>
	public static bool shopWindow = false; //is the worker buy gui displayed?
	/// <summary>
	/// Switches OreWindow between the amounts view with Sell buttons and the read-only prices view.
	/// </summary>
	public static bool orePrices = false;
	/// <summary>
	/// Once true, OnGUI draws only WinWindow and mouseOverGUI treats every position as over the
	/// GUI. Start clears it when the level loads again.
	/// </summary>
	public static bool hasWon = false;
	public static bool tutorial = false;
	/// <summary>
	/// Index of the tutorial page, 0 to 8; the Next and Previous buttons keep it in that range. It
	/// is static and Start does not reset it, so it carries over a level reload.
	/// </summary>
	public static int tutorialSect = 0;
	/// <summary>
	/// Draws BankruptWindow over the other running windows. Nothing in this class sets it to true;
	/// Start only clears it.
	/// </summary>
	public static bool bankrupt = false;

	/// <summary>
	/// Runs once per level load. It chooses whether the tutorial shows, clears the end-of-game and
	/// selection statics, and fills all twelve shop offers so ShopWindow has an offer to read in
	/// every column. PlayerPrefs.GetInt gives 0 for a missing key, so only a stored 1 turns the
	/// tutorial on.
	/// </summary>
	void Start () {
		// set the tutorial to on or off.
		if (PlayerPrefs.GetInt("tutorial") == 1)
		{
			tutorial = true;
		}
		else
		{
			tutorial = false;
		}
		// Static fields outlive a level load, so a reloaded level starts a new game here.
		bankrupt = false;
		hasWon = false;
		shopWindow = false;
		// Selection goes back to its sentinels; Update then forces selectedWorkerMode to 0 on the
		// first running frame.
		selectedWorkerType = 255;
		selectedWorkerId = 100000;
        // set up ore and rnd workers.
		ore = gameObject.GetComponent<Ore>();
		// All twelve offers are filled here, while the 30 second timer in Update refreshes only A
		// to F.
		rndWorkerA = MyUtil.randomWorker();
		rndWorkerB = MyUtil.randomWorker();
		rndWorkerC = MyUtil.randomWorker();
		rndWorkerD = MyUtil.randomWorker();
		rndWorkerE = MyUtil.randomWorker();
		rndWorkerF = MyUtil.randomWorker();
		rndWorkerG = MyUtil.randomWorker();
		rndWorkerH = MyUtil.randomWorker();
		rndWorkerI = MyUtil.randomWorker();
		rndWorkerJ = MyUtil.randomWorker();
		rndWorkerK = MyUtil.randomWorker();
		rndWorkerL = MyUtil.randomWorker();
    }
	 
    /// <summary>
    /// Money is applied even while paused, but the price timer and the mode rules below run only
    /// while isRunning is true.
    /// </summary>
    void Update () {
		// update the money
    	Money.money += moneyToAdd;
    	// Zeroing right after the add means each amount queued into moneyToAdd is counted once;
    	// without it, the same amount would be added again every frame.
    	moneyToAdd = 0;
		// pause the game
		if(Input.GetKeyDown(KeyCode.Escape)) 
		{
			// Escape flips pause both ways; the pause menu's Continue button is the other way
			// back.
			isRunning=!isRunning;
		}
		// do stuff while the game is running
		if (isRunning) {
			// part 1 Ore stuff
			time -= Time.deltaTime;
			// Only the digger and builder offers A to F are rerolled here. The driller and refiner
			// offers G to L change only when hired or when Start runs again.
			if (time < 0) { //if time is less than 0, reset the random workers, and subtract 30 secs
				rndWorkerA = MyUtil.randomWorker();
				rndWorkerB = MyUtil.randomWorker();
				rndWorkerC = MyUtil.randomWorker();
				rndWorkerD = MyUtil.randomWorker();
				rndWorkerE = MyUtil.randomWorker();
				rndWorkerF = MyUtil.randomWorker();
				// Adding 30 instead of assigning it keeps the overshoot: a timer at -0.02 becomes
				// 29.98, so rerolls stay 30 seconds of running time apart.
				time += 30; 
			}
			// part 2 worker control
			if (selectedWorkerMode != 3) {	// reset the building id to 0 if not building
				// Build mode is the only mode that keeps a building choice, so any other mode
				// drops the choice back to 0.
				selectedBuildingID = 0;
			}
			if (selectedWorkerType == 255) { // reset the worker mode to 'none' if no worker is selected.
				selectedWorkerMode = 0;
			}
            // control the worker types. builders can't break block, etc.
			if (selectedWorkerType == 0 && selectedWorkerMode == 3) {
				// These checks run after the 255 check and catch a mode left over from another
				// worker type. Example: a digger in break mode (type 0, mode 2) is swapped for a
				// builder, giving type 1 with mode 2; the next test sends the mode back to none.
				// WorkerWindow offers Break only to type 0 and Build only to type 1.
				selectedWorkerMode = 0;	
			}
			if (selectedWorkerType == 1 && selectedWorkerMode == 2) {
				selectedWorkerMode = 0;	
			}
		}
    }

	/// <summary>
	/// Unity can call OnGUI several times per frame, once per GUI event. The layout calls must
	/// therefore match on every pass, and a button's body runs only on the pass that completes the
	/// click.
	/// </summary>
	void OnGUI () {
		// set the skin of all gui elements
		GUI.skin = MyGUISkin;
		// this is the main gui while the game is running
		if (isRunning) {
            #region Window movement and Window GUIs
            // these if statements are for keeping all the windows on the screen.
            if (workerControlRect.x < 0) {
				// Each window is clamped on both axes before drawing. A rect dragged to x = -40
				// snaps to 0, and one pushed past the right edge snaps to scrw - width, for
				// example 1920 - 225 = 1695 for the worker control window. Because this runs
				// before GUILayout.Window, a drag that left a window off screen on the last pass
				// is corrected before it is drawn again.
				workerControlRect.x = 0;
			}
			else if (workerControlRect.x > (scrw - workerControlRect.width)) {
				workerControlRect.x = (scrw - workerControlRect.width);
			}
			if (workerControlRect.y < 0) {
				workerControlRect.y = 0;
			}
			else if (workerControlRect.y > (scrh - workerControlRect.height)) {
				workerControlRect.y = (scrh - workerControlRect.height);
			}
			if (tutorialWindowRect.x < 0) {
				tutorialWindowRect.x = 0;
			}
			else if (tutorialWindowRect.x > (scrw - tutorialWindowRect.width)) {
				tutorialWindowRect.x = (scrw - tutorialWindowRect.width);
			}
			if (tutorialWindowRect.y < 0) {
				tutorialWindowRect.y = 0;
			}
			else if (tutorialWindowRect.y > (scrh - tutorialWindowRect.height)) {
				tutorialWindowRect.y = (scrh - tutorialWindowRect.height);
			}
			if (buildWindowRect.x < 0) {
				buildWindowRect.x = 0;
			}
			else if (buildWindowRect.x > (scrw - buildWindowRect.width)) {
				buildWindowRect.x = (scrw - buildWindowRect.width);
			}
			if (buildWindowRect.y < 0) {
				buildWindowRect.y = 0;
			}
			else if (buildWindowRect.y > (scrh - buildWindowRect.height)) {
				buildWindowRect.y = (scrh - buildWindowRect.height);
			}
			if (workerSelectedRect.x < 0) {
				workerSelectedRect.x = 0;
			}
			else if (workerSelectedRect.x > (scrw - workerSelectedRect.width)) {
				workerSelectedRect.x = (scrw - workerSelectedRect.width);
			}
			if (workerSelectedRect.y < 0) {
				workerSelectedRect.y = 0;
			}
			else if (workerSelectedRect.y > (scrh - workerSelectedRect.height)) {
				workerSelectedRect.y = (scrh - workerSelectedRect.height);
			}
			if (!hasWon) {
				// Each GUILayout.Window returns the rect after any drag, and storing it back makes
				// the move persist. Window ids 2 and 3 use the same buildWindowRect, so the build
				// menu and the ore window sit in the same spot and swap with build mode.
				workerControlRect = GUILayout.Window(1,workerControlRect,WorkerWindow,"Worker Control");
				if (tutorial) {
					// The tutorial window starts in the lower-right quarter, raised 60 pixels. On
					// 1920 by 1080 its rect is (960, 750, 960, 330), so its bottom touches the
					// screen edge.
					tutorialWindowRect = GUILayout.Window(10,tutorialWindowRect,TutorialWindow,"TUTORIAL");	
				}
				if (selectedWorkerMode == 3) {
					buildWindowRect = GUILayout.Window(2,buildWindowRect,BuildWindow,"Build Menu");
				}
				else {
					buildWindowRect = GUILayout.Window(3,buildWindowRect,OreWindow,"Ores");
				}
				
				// Needs both a type and an id, since WorkerSelectedWindow indexes WorkerPool
				// arrays with selectedWorkerId.
				if (selectedWorkerType != 255 && selectedWorkerId != 100000) {
					workerSelectedRect = GUILayout.Window(4,workerSelectedRect,WorkerSelectedWindow,"Selected Worker");	
				}
				if (shopWindow == true) {
					shopWindowRect = GUILayout.Window(5,shopWindowRect,ShopWindow,"Shop");
				}
				// Drawn after the shop and in the same rect, so it appears in the shop's place.
				if (bankrupt == true) {
					shopWindowRect = GUILayout.Window(5,shopWindowRect,BankruptWindow," ");
				}
			}
			else {
				// After a win only this window is drawn, and no worker or ore controls remain.
				shopWindowRect = GUILayout.Window(5,shopWindowRect,WinWindow," ");
			}
            #endregion
        }
		else {
            // While paused, each page window uses id 0 and windowRect, so one page shows at a time
            // and the dragged position carries between pages. windowRect is half the screen at a
            // quarter offset, for example (480, 270, 960, 540) on 1920 by 1080, and Screen.width /
            // 4 is integer division.
            if (info == true) {
                windowRect = GUI.Window(0, windowRect, InfoWindow, "Information");
            }
            else if (guide == true) {
                windowRect = GUI.Window(0, windowRect, GuideWindow, "Guide");
            }
            else if (options == true) {
                windowRect = GUI.Window(0, windowRect, OptionsWindow, "Options");
            }
            else {
                // The menu is an 800 by 320 group centred on screen, with origin (560, 380) on
                // 1920 by 1080. The buttons inside sit at fixed offsets 35 pixels apart.
                GUI.BeginGroup(new Rect(Screen.width / 2 - 400, Screen.height / 2 - 160, 800, 320));
                GUI.Box(new Rect(200, 0, 400, 25), "Pause Menu");
                // Continue button, resume the game
                if (GUI.Button(new Rect(200, 75, 400, 25), "Continue")) {
                    isRunning = true;
                }
                // Restart button, restart the level, by loading level 1, and sets running to true
                if (GUI.Button(new Rect(200, 110, 400, 25), "Restart")) {
                    // The tutorial key is cleared first, so the reloaded level starts without the
                    // tutorial. isRunning is static and survives the load, so it is set true here
                    // or the new game would begin paused; Start resets the other statics.
                    PlayerPrefs.SetInt("tutorial", 0);
                    Application.LoadLevel(1);
                    isRunning = true;
                }
                // Option button, changes the value to open that window next frame.
                if (GUI.Button(new Rect(200, 145, 400, 25), "Options")) {
                    // Setting a flag only changes which branch OnGUI takes on its next pass, where
                    // the info, guide and options checks come before this menu.
                    options = true;
                }
                // Guide button, changes the value to open that window next frame.
                if (GUI.Button(new Rect(200, 180, 400, 25), "Guide")) {
                    guide = true;
                }
                // Info button, changes the value to open that window next frame.
                if (GUI.Button(new Rect(200, 215, 400, 25), "Info")) {
                    info = true;
                }
                // Main Menu button, loads level 0, which is the main menu
                if (GUI.Button(new Rect(200, 250, 400, 25), "Main Menu")) {
                    Application.LoadLevel(0);
                    // As with Restart, or the next game started from the menu would start paused.
                    isRunning = true;
                }
                // Exit button, closes the game.
                if (GUI.Button(new Rect(200, 285, 400, 25), "Exit")) {
                    // Application.Quit has no effect while running inside the Unity editor.
                    Application.Quit();
                }
                GUI.EndGroup();
            }
		}
	}
    // checks the mouse against the gui windows, does not rely on eventSystem's raycast.
    // returns false while the mouse is over one of them.
    public static bool mouseOverGUI() {
		// Input.mousePosition counts y up from the bottom, but GUI rects count down from the top,
		// so y is flipped. On a 1080 high screen, mouse y 1000 becomes GUI y 80.
		Vector2 pos = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		bool overSelectedWorker = false;
		// The selected-worker rect counts only while a worker type is selected, matching when
		// OnGUI draws that window.
		if (selectedWorkerType != 255) {
			overSelectedWorker = workerSelectedRect.Contains(pos);
		}
		/* list of all the windows this checks:
		 * workerControlRect = the rect for the worker control window,
		 * buildWindowRect = the rect for the build/ore window.
		 * overSelectedWorker = the rect for the selected worker window (if a worker is selected only)
		 * shopWindow = if the shop window is active (b=if it is, it has it's full screen rect)
		 * hasWon = if you have won, the game over screen is also full screen (b)
		 * tutorial and tutorialwindowrect
		 */
		if ( workerControlRect.Contains(pos) ||  buildWindowRect.Contains(pos) || overSelectedWorker||shopWindow || hasWon || (PlayerPrefs.GetInt("tutorial", 0) == 1 && tutorialWindowRect.Contains(pos))) {
			// shopWindow and hasWon block every position, whatever the rect. The tutorial rect is
			// tested against the stored PlayerPrefs key rather than the tutorial field, so it
			// stops blocking once Close clears the key.
			return false;
		}
		// isRunning is not part of this test, so the window rects are still checked while paused.
		return true;
	}
	#region windows
	// ALL WINDOW FUNCTIONS //
	void WinWindow (int windowID) {
		// The empty label reserves room under the title bar. Flexible spaces on all four sides of
		// the column centre the text and the Main Menu button inside the area.
		GUILayout.Label(string.Empty);
		GUILayout.BeginArea(new Rect(0, 0, scrw / 2, (scrh / 1.25f) + 30));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
		GUILayout.Label("You Won!");
		GUILayout.Label(" ");
		GUILayout.Label("You have successfully mined all the ores,");
		GUILayout.Label("and completed your objective.");
		GUILayout.Label(" ");
			GUILayout.Label("Thank you for playing Delta Miners!");
		GUILayout.Label(" ");
			GUILayout.Label("Be sure to visit my website, at www.deltaminers.example!");
		GUILayout.Label(" ");
			GUILayout.Label("Please consider donating on my website, this");
			GUILayout.Label("project took a large amount of time away from me.");
		// Level 0 loads with hasWon still set; Start clears it when a level with this script
		// begins again.
		if (GUILayout.Button("Main Menu")) {
			Application.LoadLevel(0);
		}
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();		
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		}
	
	/// <summary>
	/// Same centred layout as WinWindow. Play Again reloads level 1 without touching the tutorial
	/// key, so the stored tutorial setting carries into the new run.
	/// </summary>
	void BankruptWindow (int windowID) {
		GUILayout.Label(string.Empty);
		GUILayout.BeginArea(new Rect(0, 0, scrw / 2, (scrh / 1.25f) + 30));
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
		GUILayout.Label("You currently have no money, and you have lost the game.");
		GUILayout.Label(" ");
		GUILayout.Label("Try and manage your money better next time.");
		GUILayout.Label(" ");
		GUILayout.Label(" ");
			GUILayout.Label(" ");
			GUILayout.Label(" ");
		if (GUILayout.Button("Play Again")) {
			Application.LoadLevel(1);
		}
		if (GUILayout.Button("Main Menu")) {
			Application.LoadLevel(0);
		}
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.FlexibleSpace();		
		GUILayout.EndHorizontal();
		GUILayout.EndArea();
		}
	
	/// <summary>
	/// The four tab buttons set shopWorkerType: 0 digger, 1 builder, 2 driller, 3 refiner. The
	/// field is private and starts at 0, so the digger tab opens first. The chosen branch draws its
	/// three offers as columns, and Exit at the bottom closes the shop.
	/// </summary>
	void ShopWindow (int windowID) {
		// The area starts 30 pixels down to clear the title bar. It is 16 pixels narrower than the
		// window, leaving 8 on each side.
		GUILayout.BeginArea(new Rect(8, 30, (scrw / 2) - 16, (scrh / 1.75f)));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		if (GUILayout.Button ("Digger")) {
			shopWorkerType = 0;
		}
		if (GUILayout.Button ("Builder")) {
			shopWorkerType = 1;
		}
		if (GUILayout.Button ("Driller")) {
			shopWorkerType = 2;
		}
		if (GUILayout.Button ("Refiner")) {
			shopWorkerType = 3;
		}
		GUILayout.EndHorizontal();
		// worker type selector
		if (shopWorkerType == 0) {
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			// tempWorker holds the offer shown in this column. The wage shown is the price divided
			// by 9: a price of 1800 gives wages of 200, which is the amount added to
			// Money.expenses on hire.
			worker tempWorker = rndWorkerA;
			GUILayout.Label("Type: Digger");
			GUILayout.Label(tDigger);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			// When the price can't be paid, Hire does nothing and shows nothing. Otherwise the
			// steps are: take the price, add the wage to expenses, create the worker through
			// WorkerPool, then replace the offer so the same worker can't be hired twice.
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					// GetComponent runs on every click, so the WorkerPool must be on this same
					// GameObject.
					gameObject.GetComponent<WorkerPool>().createDigger(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerA = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerB;
			GUILayout.Label("Type: Digger");
			GUILayout.Label(tDigger);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createDigger(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerB = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerC;
			GUILayout.Label("Type: Digger");
			GUILayout.Label(tDigger);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					// Here the offer is replaced before createDigger runs, but tempWorker still
					// holds the hired worker, so the digger created is the one that was paid for.
					rndWorkerC = MyUtil.randomWorker();
					gameObject.GetComponent<WorkerPool>().createDigger(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
				}
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		else if (shopWorkerType == 1) {
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			// Builder tab: the same column steps as the digger tab, using offers D to F and
			// WorkerPool.createBuilder.
			worker tempWorker = rndWorkerD;
			GUILayout.Label("Type: Builder");
			GUILayout.Label(tBuilder);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createBuilder(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerD = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerE;
			GUILayout.Label("Type: Builder");
			GUILayout.Label(tBuilder);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createBuilder(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerE = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerF;
			GUILayout.Label("Type: Builder");
			GUILayout.Label(tBuilder);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createBuilder(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerF = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		else if (shopWorkerType == 2) {
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			worker tempWorker = rndWorkerG;
			GUILayout.Label("Type: Driller");
			GUILayout.Label(tDriller);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createDriller(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerG = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerH;
			GUILayout.Label("Type: Driller");
			GUILayout.Label(tDriller);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createDriller(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerH = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerI;
			GUILayout.Label("Type: Driller");
			GUILayout.Label(tDriller);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createDriller(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerI = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		else if (shopWorkerType == 3) {
			GUILayout.BeginHorizontal();
			GUILayout.BeginVertical();
			// Refiner tab: offers J to L and WorkerPool.createRefiner, with the same price, wage
			// and replace steps.
			worker tempWorker = rndWorkerJ;
			GUILayout.Label("Type: Refiner");
			GUILayout.Label(tRefiner);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createRefiner(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerJ = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerK;
			GUILayout.Label("Type: Refiner");
			GUILayout.Label(tRefiner);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createRefiner(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerK = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.BeginVertical();
			tempWorker = rndWorkerL;
			GUILayout.Label("Type: Refiner");
			GUILayout.Label(tRefiner);
			GUILayout.Label("Name: \n" + tempWorker.name);
			GUILayout.Label("Work Speed: " + MyUtil.RoundTo(tempWorker.workSpeed,1));
			GUILayout.Label("Walk Speed: " + MyUtil.RoundTo(tempWorker.walkSpeed,1));
			GUILayout.Label("Price: \n" +  MyUtil.ToMoney(tempWorker.getPrice()));
			GUILayout.Label("Wages: \n" + MyUtil.ToMoney(tempWorker.getPrice()/9));
			if (GUILayout.Button ("Hire")) {
				if (Money.canAfford(tempWorker.getPrice())) {
					Money.RemoveMoney(tempWorker.getPrice());
					Money.expenses += (tempWorker.getPrice()/9);
					gameObject.GetComponent<WorkerPool>().createRefiner(Mathf.RoundToInt(shopPos.x),Mathf.RoundToInt(shopPos.y),tempWorker);
					rndWorkerL = MyUtil.randomWorker();
				}
			}
			GUILayout.EndVertical();
			GUILayout.EndHorizontal();
		}
		// Closing clears only the flag; shopWorkerType keeps the last tab for the next opening.
		if (GUILayout.Button("Exit")) {
			shopWindow = false;
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
		// Content inside a GUILayout area does not size the enclosing window, so this empty label
		// gives the window's own layout an entry after the area closes.
		GUILayout.Label(string.Empty);
		}
	/// <summary>
	/// The label reports the current mode and the buttons below change it. Because &amp;&amp;
	/// short-circuits, a button whose condition fails is not drawn at all: Go To needs any selected
	/// worker, Break needs a type 0 worker and Build a type 1 worker.
	/// </summary>
	void WorkerWindow (int windowID) {
		// Only the top 30 pixels across the window's 225 width act as a drag handle, so clicks on
		// the buttons are not taken as drags.
		GUI.DragWindow(new Rect(0,0,225,30));
		switch (selectedWorkerMode) {
		case 0:
			GUILayout.Label("Selected: None.");
			break;
		case 1:
			GUILayout.Label("Selected: Go To.");
			break;
		case 2:
			GUILayout.Label("Selected: Break.");
			break;
		case 3:
			GUILayout.Label("Selected: Build.");
			break;
		// A mode outside 0 to 3 shows no label.
		default:
			break;
		}
		if (GUILayout.Button("None")) {
			selectedWorkerMode = 0;
		}
		if (selectedWorkerType != 255 && GUILayout.Button("Go To")) {
			selectedWorkerMode = 1;
		}
		if (selectedWorkerType == 0 && GUILayout.Button("Break")) {
			selectedWorkerMode = 2;
		}
		if (selectedWorkerType == 1 && GUILayout.Button("Build")) {
			selectedWorkerMode = 3;
		}
	}

	/// <summary>
	/// Nine pages chosen by tutorialSect, with Next, Previous, Restart and Close along the bottom.
	/// </summary>
	void TutorialWindow (int windowID) {
		GUI.DragWindow(new Rect(0,0,225,30));
		GUILayout.Label(string.Empty);
		// The area starts 20 pixels down, below the empty label. The FlexibleSpace after the page
		// text pushes the button row to the bottom.
		GUILayout.BeginArea(new Rect(8, 20, (scrw / 2) - 16, (scrh / 4) + 30));
		GUILayout.BeginVertical();
		switch (tutorialSect) {
		case 0:
			GUILayout.Label("Welcome To Delta Miners!  The objective of the game is\nto mine all the ores in the world.\nPress the next button to continue.");
			break;
		case 1:
			GUILayout.Label("Part 1: Movement!\nYou can control the camera with the W,A,S and D keys,\nthe Arrow keys,\nand holding right click and dragging with the mouse.\nTry that out now.  The boxes on the screen are called 'Windows' and you can move them by dragging the blue bar at the top.");
			break;
		case 2:
			GUILayout.Label("Part 2: Workers!\nFirst, click on the shop block on the surface.\nThen you see for worker types: Digger, Builder, Driller and refiner.  Work Speed is how fast they do jobs you give them, Walk speed is how fast they move.\nPrice is how much you pay now, wages is how much you pay every 120 seconds. Hire a green digger now.");
			break;
		case 3:
			GUILayout.Label("Part 3: Jobs!\nNow click the worker you just hired, and click the 'go to' button in the top right window.  Then click above a block above ground, the worker should move to that posistion. But workers are not that smart and can sometimes mess up. Click the 'Cancel Current Job' on the workers window and the worker will stop doing what you ask him to.  Select the break mode in the top right window, and click a grass block on the surface.");
			break;
		case 4:
			GUILayout.Label("He should destroy the block you clicked. Now click on some blocks below him, and he should start mining down, if he can reach them in the order you clicked. You can also hold left click and drag, the worker will break all the blocks you dragged the mouse over. Now try and dig into a coal ore vein. Coal is the black ore, usually found at any height.  After mining the coal you should see the coal number increase on the window to the left.");
			break;
		case 5:
			GUILayout.Label("Part 4: Ore Selling!\nOn the right side of the screen, there is a window full of ores and buttons. Click the 'show prices' button to see the current prices of all the ores. The ore prices change every 30 seconds, you can see a timer under the buttons. Click the 'see amounts' button to see the ore amounts, then eiter use the 'sell all' button or just the coal. To earn the most money, you must sell your ores when the price is high.\nWe'll go over the 'refinery value' later.");
			break;
		case 6:
			GUILayout.Label("Part 5: Building!\nFirstly Hire a builder, the same as you hired a digger, just on a different shop tab. Now select him and click the 'build' button in the top right. The ore window has changed and now shows buildings you can build. Click stone and click somewhere on the surface and he will build a stone block. Now select the refinery and build it somewhere on the surface. Now hire a refiner and command him to go in there. Now on the ore window the refinery multiplier goes up, how high depends on the work speed of your refiner. Now if you sell an ore, the amount you get is the price times the refinery multiplier.");
			break;
		case 7:
			GUILayout.Label("Part 6: Drilling!\nNow get your builder to build a drill room somewhere on the surface, and hire a driller and send him in there. The drill will go down and pick up ores it hits. the speed of the drill is his work speed, so the higher the work speed the faster he drills.\nNow to win, you basically need a line of drills all to mine every ore on the map. you'll need to place a drill room under the shop, get a get a digger to dig the block under the shop and put a drill there.");
			break;
		case 8:
			GUILayout.Label("Thats it for this tutorial, if you need any more help, there are videos on Delta Miners on my youtube channel, SamRowePlays, and there are video on my website, www.deltaminers.example! There is more help in-game, hit escape, and the buttons: 'Info' and 'guide' will help you. Now you can either continue with your current buildings, workers and money or start over. To continue in this world click the 'close' button on the tutorial, if you want to restart, click 'restart'.");
			break;
		}
		GUILayout.FlexibleSpace();
		GUILayout.BeginHorizontal();
		// Next is hidden on page 8 and Previous on page 0, which keeps tutorialSect within 0 to 8.
		if (tutorialSect != 8 && GUILayout.Button("Next")) {
			tutorialSect++;
		}
		if (tutorialSect != 0 && GUILayout.Button("Previous")) {
			tutorialSect--;
		}
		if (tutorialSect == 8 && GUILayout.Button("Restart")) {
			// The tutorial key is cleared before reloading, so the new game starts without the
			// tutorial.
			PlayerPrefs.SetInt("tutorial",0);
			Application.LoadLevel(1);
		}
		if (GUILayout.Button("Close")) {
			// Close clears both the flag and the stored key. The flag hides the window now; the
			// key stops mouseOverGUI from counting its rect and keeps the tutorial off on the next
			// Start.
			tutorial = false;
			PlayerPrefs.SetInt("tutorial",0);
		}
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	/// <summary>
	/// Shows the money summary and records a building choice in selectedBuildingID: 1 for stone,
	/// 220 for the drill room, 202 for the refiner. The choice is kept only while
	/// selectedWorkerMode stays 3. The costs in the button text are labels only; nothing here
	/// charges them.
	/// </summary>
	void BuildWindow (int windowID) {
		GUI.DragWindow(new Rect(0,0,250,30));
		GUILayout.Label("Money: " + MyUtil.ToMoney(Money.GetMoney()));
		GUILayout.Label("Expenses: " + MyUtil.ToMoney(Money.expenses));
		// Whole seconds until expenses are charged, rounded by MyUtil.RoundTo to 0 places.
		GUILayout.Label("Expenses Charged\nIn: " + MyUtil.RoundTo(Money.timeUntilCharge,0) + " seconds");
		GUILayout.Label("Build Menu:");
		if (GUILayout.Button ("Stone.\nCost: Free")) {
			selectedBuildingID = 1;
		}
		if (GUILayout.Button ("Drill Room.\nCost: £2,000")) {
			selectedBuildingID = 220;
		}
		if (GUILayout.Button ("Ore Refiner.\nCost: £2,000")) {
			selectedBuildingID = 202;
		}
	}

	/// <summary>
	/// Three layout labels sit on top, then fixed-position rows are placed with GUI calls from y
	/// 120 down. Rows run coal to diamond, 25 pixels apart, so diamond sits at y 345. The amounts
	/// view adds Sell buttons, Show Prices, Sell All, the price timer and the refinery multiplier;
	/// the prices view lists prices and a Show Amounts button.
	/// </summary>
	void OreWindow (int windowID) {
		GUI.DragWindow(new Rect(0,0,250,30));
		GUILayout.Label("Money: " + MyUtil.ToMoney(Money.GetMoney()));
		GUILayout.Label("Expenses: " + MyUtil.ToMoney(Money.expenses));
		GUILayout.Label("Expenses Charged\nIn: " + MyUtil.RoundTo(Money.timeUntilCharge,0) + " seconds");
		int posY = 120;
		// Ore ids start at 2 for coal and each row adds 1, so the ten rows cover ids 2 to 11 in
		// the order shown.
		byte oreID = 2;
		if (!orePrices) {
			// coal
			GUI.Label (new Rect(8, posY, 150f, 25f), "Coal: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				// Passes the whole current count, so one click on Sell empties that ore's stock.
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// iron
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Iron: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// copper
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Copper: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// tin
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Tin: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// silver
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Silver: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// gold
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Gold: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// ruby
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Rubies: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// sapphire
			posY += 25;
			GUI.Label (new Rect(8, posY, 160f, 25f), "Sapphires: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// emerald
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Emeralds: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// diamond
			posY += 25;
			GUI.Label (new Rect(8, posY, 150f, 25f), "Diamonds: " + ore.getOre(oreID));
			if (GUI.Button(new Rect(168, posY, 62f, 25f), "Sell")) {
				ore.sellOre(oreID,ore.getOre(oreID));
			}
			oreID++;
			// After diamond at 345, Show Prices is drawn at 372 and Sell All at 399 + 4 = 403.
			posY += 27;
			// final 3 buttons
			if (GUI.Button(new Rect(8, posY, 220, 25), "Show Prices")) {
				orePrices = true;
			}
			posY += 27;
			if (GUI.Button(new Rect(8, posY + 4, 220, 25), "Sell All")) {
				ore.sellAllOre();
			}
			// The timer label goes at 424 and the refinery multiplier at 474. Both are 50 high,
			// which keeps the last row inside the 520 high window.
			posY+= 25;
			// Ore Value Time Thingies
			GUI.Label (new Rect(8,posY, 250, 50), "Prices Change in: \n" + MyUtil.RoundTo(time,0) + " seconds");
			posY+= 50;
			// The multiplier is shown to 1 decimal place with an 'x' after it.
			GUI.Label (new Rect(8,posY, 250, 50), "Refinery Multiplier:\n" + MyUtil.RoundTo(ore.refineryValue,1) + "x");
		}
		else if (orePrices) {
			// coal
			GUI.Label (new Rect(8, posY, 250, 25), "Coal: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			// The prices view starts again from y 120 and id 2, so each price sits where its
			// amount did.
			oreID++;
			// iron
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Iron: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// copper
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Copper: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// tin
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Tin: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// silver
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Silver: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// gold
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Gold: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// ruby
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Rubies: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// sapphire
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Sapphires: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// emerald
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Emeralds: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			// diamond
			posY += 25;
			GUI.Label (new Rect(8, posY, 250, 25), "Diamonds: " + MyUtil.ToMoney(ore.getPrice(oreID)));
			oreID++;
			posY += 25;
			// show ammounts button
			if (GUI.Button(new Rect(8, posY + 1, 220, 25), "Show Amounts")) {
				// Show Amounts is drawn at 370 + 1 = 371, and the timer below it at 395.
				orePrices = false;
			}
			posY+= 25;
			// Ore Value Time Thingies
			GUI.Label (new Rect(8,posY, 250, 50), "Prices Change in: \n" + MyUtil.RoundTo(time,0) + " seconds");
		}
	}

	/// <summary>
	/// Turns selectedWorkerType into a type name and reads the worker from the matching WorkerPool
	/// array at selectedWorkerId; type 3 reads drillerScripts and type 2 reads refinerScripts. From
	/// then on the type name, not the number, picks the job list, the cancel button and the fire
	/// branch.
	/// </summary>
	void WorkerSelectedWindow (int windowID) {
		GUI.DragWindow(new Rect(0,0,250,30));
		String workerType = "None";
		String workerName = "None";
		switch (selectedWorkerType) {
		case 0:
			workerType = "Digger";
			workerName = WorkerPool.diggerScripts[selectedWorkerId].name;
			break;
		case 1:
			workerType = "Builder";
			workerName = WorkerPool.builderScripts[selectedWorkerId].name;
			break;
		case 3:
			workerType = "Driller";
			workerName = WorkerPool.drillerScripts[selectedWorkerId].name;
			break;
		case 2:
			workerType = "Refiner";
			workerName = WorkerPool.refinerScripts[selectedWorkerId].name;
			break;
		default:
			break;
		}
		GUILayout.Label("Employee Name: " + workerName);
		GUILayout.Label("Employee Type: "+ workerType);
		// The id is shown counting from 1, so index 0 appears as ID 1.
		GUILayout.Label("Employee ID: " + (selectedWorkerId+1));
		if (workerType == "Digger" && WorkerPool.diggerScripts[selectedWorkerId].doingJob) {
				int job = 2;
				if (WorkerPool.diggerScripts[selectedWorkerId].currentJob.action == 1) {
					GUILayout.Label("1: Job: Go To");
				}
				else {
					GUILayout.Label("1: Job: Brake");
				}
				foreach(Job curJob in WorkerPool.diggerScripts[selectedWorkerId].jobList) {
					if (curJob.action == 1) {
						GUILayout.Label(job + ": Job: Go To");
					}
					else {
						GUILayout.Label(job + ": Job: Brake");
					}
					job++;
					// say how many jobs where there, max of 5
					if (job > 5) {
						break;
					}
				}
				// cancel job button
				if (GUILayout.Button("Cancel Current Job")) {
					// Cancel clears only the current job and the doingJob flag; the queued jobList
					// stays as it is.
					WorkerPool.diggerScripts[selectedWorkerId].currentJob = null;
					WorkerPool.diggerScripts[selectedWorkerId].doingJob = false;
				}
			}
		else if (workerType == "Builder" && WorkerPool.builderScripts[selectedWorkerId].doingJob) {
			// Builder list: same numbering and cap, with non-Go To actions shown as Build.
			int job = 2;
			if (WorkerPool.builderScripts[selectedWorkerId].currentJob.action == 1) {
				GUILayout.Label("1: Job: Go To");
			}
			else {
				GUILayout.Label("1: Job: Build");
			}
			foreach (Job curJob in WorkerPool.builderScripts[selectedWorkerId].jobList) {
				if (curJob.action == 1) {
					GUILayout.Label(job + ": Job: Go To");
				}
				else {
					GUILayout.Label(job + ": Job: Build");
				}
				job++;
				// say how many jobs where there, max of 5
				if (job > 5) {
					break;
				}
			}
			// cancel job button
			if (GUILayout.Button("Cancel Current Job")) {
				WorkerPool.builderScripts[selectedWorkerId].currentJob = null;
				WorkerPool.builderScripts[selectedWorkerId].doingJob = false;
			}
		}
		else if (workerType == "Driller" && WorkerPool.drillerScripts[selectedWorkerId].doingJob) {
			// Driller and refiner lists print only Go To entries, but the counter advances on
			// every job. Other actions therefore leave gaps in the numbering and still count
			// toward the cap.
			int job = 2;
			if (WorkerPool.drillerScripts[selectedWorkerId].currentJob.action == 1) {
				GUILayout.Label("1: Job: Go To");
			}
			foreach (Job curJob in WorkerPool.drillerScripts[selectedWorkerId].jobList) {
				if (curJob.action == 1) {
					GUILayout.Label(job + ": Job: Go To");
				}
				job++;
				// say how many jobs where there, max of 5
				if (job > 5) {
					break;
				}
			}
			// cancel job button
			if (GUILayout.Button("Cancel Current Job")) {
				WorkerPool.drillerScripts[selectedWorkerId].currentJob = null;
				WorkerPool.drillerScripts[selectedWorkerId].doingJob = false;
			}
		}
		else if (workerType == "Refiner" && WorkerPool.refinerScripts[selectedWorkerId].doingJob) {
			int job = 2;
			if (WorkerPool.refinerScripts[selectedWorkerId].currentJob.action == 1) {
				GUILayout.Label("1: Job: Go To");
			}
			foreach (Job curJob in WorkerPool.refinerScripts[selectedWorkerId].jobList) {
				if (curJob.action == 1) {
					GUILayout.Label(job + ": Job: Go To");
				}
				job++;
				// say how many jobs where there, max of 5
				if (job > 5) {
					break;
				}
			}
			// cancel job button
			if (GUILayout.Button("Cancel Current Job")) {
				WorkerPool.refinerScripts[selectedWorkerId].currentJob = null;
				WorkerPool.refinerScripts[selectedWorkerId].doingJob = false;
			}
		}
		// Deselect restores both sentinels; Update then resets the mode to none on its next
		// running frame.
		if (GUILayout.Button("Deselect")) {
			selectedWorkerId = 100000;
			selectedWorkerType = 255;
		}
		if (GUILayout.Button("FIRE")) {
			if (workerType == "Digger") {
				// Firing takes back a wage of myCost / 9 rounded to 2 places. A myCost of 1000
				// gives 111.111, so 111.11 is removed from Money.expenses.
				Money.expenses -= MyUtil.RoundTo(WorkerPool.diggerScripts[selectedWorkerId].myCost/9,2);
				// Destroy acts on the GameObject held in WorkerPool.diggers at the selected index,
				// and Unity completes the destruction at the end of the frame.
				Destroy (WorkerPool.diggers[selectedWorkerId]);
			}
			else if (workerType == "Builder") {
				Money.expenses -= MyUtil.RoundTo(WorkerPool.builderScripts[selectedWorkerId].myCost/9,2);
				Destroy (WorkerPool.builders[selectedWorkerId]);
			}
			else if (workerType == "Refiner") {
				Money.expenses -= MyUtil.RoundTo(WorkerPool.refinerScripts[selectedWorkerId].myCost/9,2);
				Destroy (WorkerPool.refiners[selectedWorkerId]);
				
			}
			else if (workerType == "Driller") {
				Money.expenses -= MyUtil.RoundTo(WorkerPool.drillerScripts[selectedWorkerId].myCost/9,2);
				Destroy (WorkerPool.drillers[selectedWorkerId]);
			}
			// The selection is cleared even when workerType is None and nothing was destroyed.
			selectedWorkerId = 100000;
			selectedWorkerType = 255;
		}
	}

	/// <summary>
	/// Each line sits in its own horizontal group with flexible space on both sides, which centres
	/// it. The Exit button is placed with GUI.Button outside the layout area, 35 pixels above the
	/// window bottom: on a 1080 high screen the window is 540 high and the button sits at y 505.
	/// </summary>
	void InfoWindow (int windowID){
		GUILayout.BeginArea(new Rect(8, 30, Screen.width / 2 - 8, Screen.height / 2 - 8));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("DELTA MINERS - By Sam Rowe - Made for YGD Bafta Award.");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("This is a game where you have to make a mining");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("company, and clear an area of ores");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("To Win, all ores must be removed from the ground.");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("My Website: www.deltaminers.example.");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Software / Freeware used in the creation of this game:");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Unity,  MonoDevelop,  Notepad++,  sfxr,");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Dance Ejay (for schools) and  Paint.NET .");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("This took a very long time to make, and I will be");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("participating in the next bafta ygd competiton!");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("Thanks For Playing!");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.EndVertical();
		GUILayout.EndArea();
		if(GUI.Button(new Rect(25, Screen.height / 2 - 35, (Screen.width / 2) - 50, 25), "Exit")) {
			info = false;
		}
	}
	
	/// <summary>
	/// Three tab buttons set guideSect, and the chosen section's lines are centred the same way as
	/// in InfoWindow. guideSect starts at 0, so the first section shows on first opening.
	/// </summary>
	void GuideWindow (int windowID) {
        GUILayout.BeginArea(new Rect(8, 30, Screen.width / 2 - 8, Screen.height / 2 - 8));
        GUILayout.BeginVertical();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("DELTA MINERS - By Sam Rowe - Made for YGD Bafta Award.");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (GUILayout.Button("- Starting Out -")) {
            guideSect = 0;
        }
        if (GUILayout.Button("- Mining Automation -")) {
            guideSect = 1;
        }
        if (GUILayout.Button("- Game Winning -")) {
            guideSect = 2;
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        if (guideSect == 0) {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("SECTION 1: Starting Out.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Make sure you have completed the tutorial before");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("reading this guide.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Firstly, open the shop and buy 1 or 2 diggers.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Get them to start mining coal, copper, iron and tin.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Once the price for each ore is higher than normal,");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("sell all the ores of that type. Then get a builder");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("to make a refinery, and hire a refiner to work there,");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Increasing the value of all the ores you sell.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
        else if (guideSect == 1) {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("SECTION 2: Mining Automation.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Make sure you have read the first section of");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("this guide before starting this section.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("To automate mining, make sure you have a builder,");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("and make him build a drill room.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Hire a Driller, and send him over to the drill room.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("He will start operating the drill if he is in there,");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("and not doing any jobs.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("The Drill will dig down and collect the ores below.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
        else if (guideSect == 2) {
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("SECTION 3: Game Winning.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Make sure you have read the second section of");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("this guide before starting this final section.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Get lots of money by selling ores at high prices.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Try and build enough drill rooms and cover the place");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("with them, and hire a driller/room.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Fire all your diggers, they wont be of use anymore.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("Wait until all drillers hit the bottom of the world,");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();
            GUILayout.Label("and you will have won.");
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
        }
        GUILayout.EndVertical();
        GUILayout.EndArea();
        // Exit returns to the main pause menu by clearing guide; guideSect keeps the last section.
        if (GUI.Button(new Rect(25, Screen.height / 2 - 35, (Screen.width / 2) - 50, 25), "Exit")) {
            guide = false;
        }
    }

    /// <summary>
    /// The two tab buttons set optionsSect to 0 or 2. Each control reads its PlayerPrefs value with
    /// a default, draws it, and writes the result back on every pass, so a change is stored as soon
    /// as it is made.
    /// </summary>
    void OptionsWindow (int windowID) {
		GUILayout.BeginArea(new Rect(8, 30, Screen.width / 2 - 10, Screen.height / 2 - 8));
		GUILayout.BeginVertical();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		GUILayout.Label("DELTA MINERS - By Sam Rowe - Options.");
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		if (GUILayout.Button("- Audio + Video -")) {
			optionsSect = 0;
		}
		if (GUILayout.Button("- Controls -")) {
			optionsSect = 2;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		// The empty labels in each section pad the layout with blank rows.
		if (optionsSect == 0) {
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Audio and Video Settings.");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Music Volume: ");
			// Music volume reads 0.7 when nothing is stored, and the slider keeps it between 0 and
			// 0.7. SFX volume defaults to 1 within 0 to 1.
			PlayerPrefs.SetFloat("musicVol",GUILayout.HorizontalSlider(PlayerPrefs.GetFloat("musicVol",0.7f),0f,0.7f));
			GUILayout.Label(" ");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("SFX Volume:   ");
			PlayerPrefs.SetFloat("sfxVol",GUILayout.HorizontalSlider(PlayerPrefs.GetFloat("sfxVol",1f),0f,1f));
			GUILayout.Label(" ");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
		}
		else if (optionsSect == 1) {
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Gameplay settings.");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label(string.Empty);
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("(None Right Now)");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
		}
		else if (optionsSect == 2) {
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Control Settings");
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Camera Mouse Moving: ");
			// The toggles store 1 for on and 0 for off, reading 1 when the key is missing.
			// myCheckValue is reused for both; its starting true is replaced by the stored value
			// before each toggle.
			bool myCheckValue = true;
			if (PlayerPrefs.GetInt("camMouse",1) == 1) {
				myCheckValue = true;
			}
			else {
				myCheckValue = false;
			}
			myCheckValue = GUILayout.Toggle(myCheckValue," ");
			if (myCheckValue == true) {
				PlayerPrefs.SetInt("camMouse",1);
			}
			else {
				PlayerPrefs.SetInt("camMouse",0);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Camera WASD/Arrow Keys Moving: ");
			if (PlayerPrefs.GetInt("camWASD",1) == 1) {
				myCheckValue = true;
			}
			else {
				myCheckValue = false;
			}
			myCheckValue = GUILayout.Toggle(myCheckValue," ");
			if (myCheckValue == true) {
				PlayerPrefs.SetInt("camWASD",1);
			}
			else {
				PlayerPrefs.SetInt("camWASD",0);
			}
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label("Camera Move Speed: ");
			// Camera speed defaults to 100, and the slider keeps it between 50 and 250.
			PlayerPrefs.SetFloat("camSpeed",GUILayout.HorizontalSlider(PlayerPrefs.GetFloat("camSpeed",100),50,250));
			GUILayout.Label(" ");
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal();
			GUILayout.Label(string.Empty);
			GUILayout.EndHorizontal();
		}
		GUILayout.EndVertical();
		GUILayout.EndArea();
		// Exit clears only the options flag; optionsSect keeps the last tab for the next opening.
		if(GUI.Button(new Rect(25, Screen.height / 2 - 35, (Screen.width / 2) - 50, 25), "Exit")) {
			options = false;
		}
	}
	#endregion
}
