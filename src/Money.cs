using UnityEngine;
public class Money : MonoBehaviour {
    public static double money = 10000;
    public static double expenses;
    public static float timeUntilCharge;
    /// <summary>
    /// cam is set in Start. Non-muted money changes before then have no camera to play sound
    /// through.
    /// </summary>
    public static CameraMove cam;

    void Start() {
        cam = GameObject.Find("Main Camera").GetComponent<CameraMove>();
        // Static fields outlive a level load, so a reloaded level starts a new game here.
        money = 10000;
        expenses = 0;
    }

    public static void AddMoney(double amount) {
        money += amount;
        cam.playSound(3);
    }

    public static void AddMoney(double amount, bool mute) {
        money += amount;
        if (!mute) {
            cam.playSound(3);
        }
    }

    public static void RemoveMoney(double amount) {
        money -= amount;
        cam.playSound(3);
    }

    public static void RemoveMoney(double amount, bool mute) {
        money -= amount;
        if (!mute) {
            cam.playSound(3);
        }
    }

    public static bool canAfford(double amount) {
        // The check is strict, so an amount exactly equal to the balance is not affordable.
        if (money > amount) {
            return true;
        } else {
            return false;
        }
    }

    public static double GetMoney() {
        return money;
    }

    public static bool isBankrupt() {
        if (money < 0) {
            return true;
        } else {
            return false;
        }
    }

    void Update() {
        if (GUIScript.isRunning) {
            timeUntilCharge -= Time.deltaTime;
            // timeUntilCharge starts at 0, so the first expenses are charged on the first running
            // frame, then every 120 seconds.
            if (timeUntilCharge <= 0) {
                money -= expenses;
                timeUntilCharge = 120;
            }

            // The bankrupt flag is set here and cleared only when the level starts again, not when
            // money later rises.
            if (Money.isBankrupt()) {
                GUIScript.bankrupt = true;
            }
        }
    }
}
