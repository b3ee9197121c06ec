/*
 * Static helpers used by the game: formatting amounts as pounds with optional pence, creating a
 * random worker, and rounding to a set number of decimal places.
 */
using UnityEngine;
public class MyUtil : MonoBehaviour {
    public static string ToMoney(float value) {
        string result = string.Empty;
        // Rounding to pence first stops a carry into pence 100. For example, 2.999 becomes 3 and
        // formats as "£3".
        value = Mathf.Round(value * 100) / 100;
        // A negative amount is formatted from its size, with the sign in front: -3.5 gives
        // "£-3.50".
        int pounds = Mathf.FloorToInt(Mathf.Abs(value));
        int pence = Mathf.RoundToInt((Mathf.Abs(value) - pounds) * 100);
        if(pence < 10 && pence != 0) {
            result = ".0" + pence.ToString();
        } else {
            result = "." + pence.ToString();
        }                 
        // Whole amounts drop the decimals: 12 gives "£12", 12.05 gives "£12.05" and 12.5 gives
        // "£12.50".
        if(pence == 0) {
            result = string.Empty;
        }
        return "£" + (value < 0 ? "-" : "") + pounds + result;
    }
    public static string ToMoney(double value) {
        // Works in float, so very large amounts lose precision before formatting.
        value = Mathf.Round((float)value * 100) / 100;
        int pounds = Mathf.FloorToInt(Mathf.Abs((float)value));
        int pence = Mathf.RoundToInt((Mathf.Abs((float)value) - pounds) * 100);
        string result = string.Empty;
        if(pence < 10 && pence != 0) {
            result = ".0" + pence.ToString();
        } else {
            result = "." + pence.ToString();
        }                 
        if(pence == 0) {
            result = string.Empty;
        }
        return "£" + (value < 0 ? "-" : "") + pounds + result;
    }

    public static worker randomWorker() {
        // Draws the constructor's second argument from 1.75 to 3.25 and its third from 0.5 to 2.
        return new worker(WorkerNames.GetFullName(), Random.Range(1.75f, 3.25f), Random.Range(0.5f, 2f));
    }

    public static float RoundTo(float number, int decimalPlaces) {
        // Scales, rounds, then scales back. For example, 4.96 at one place gives 49.6, which
        // rounds to 50 and returns 5.0.
        return Mathf.Round(number * Mathf.Pow(10, decimalPlaces)) / Mathf.Pow(10, decimalPlaces);
    }
}
