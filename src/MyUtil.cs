using UnityEngine;
public class MyUtil : MonoBehaviour {
    public static string ToMoney(float value) {
        string result = string.Empty;
        // Rounding to cents comes first. For example, 3.05 gives ".05", and 7.0 gives "£7" with no
        // decimals.
        value = Mathf.Round(value * 100) / 100;
        // A negative amount is formatted from its size, with the sign in front: -3.5 gives
        // "£-3.50".
        int A = Mathf.FloorToInt(Mathf.Abs(value));
        int B = Mathf.RoundToInt((Mathf.Abs(value) - A) * 100);
        if(B < 10 && B != 0) {
            result = ".0" + B.ToString();
        } else {
            result = "." + B.ToString();
        }                 
        if(B == 0) {
            result = string.Empty;
        }
        return "£" + (value < 0 ? "-" : "") + A + result;
    }
    public static string ToMoney(double value) {
        // The double goes through float rounding, so very large balances lose precision before
        // formatting.
        value = Mathf.Round((float)value * 100) / 100;
        int A = Mathf.FloorToInt(Mathf.Abs((float)value));
        int B = Mathf.RoundToInt((float)((Mathf.Abs((float)value) - A) * 100));
        string result = string.Empty;
        if(B < 10 && B != 0) {
            result = ".0" + B.ToString();
        } else {
            result = "." + B.ToString();
        }                 
        if(B == 0) {
            result = string.Empty;
        }
        return "£" + (value < 0 ? "-" : "") + A + result;
    }

    public static worker randomWorker() {
        // Each new worker gets a random name and two values drawn from 1.75–3.25 and 0.5–2.
        return new worker(WorkerNames.GetFullName(), Random.Range(1.75f, 3.25f), Random.Range(0.5f, 2f));
    }

    public static float RoundTo(float number, int decimalPlaces) {
        // For example, RoundTo(2.345, 1) gives 2.3.
        return Mathf.Round(number * Mathf.Pow(10, decimalPlaces)) / Mathf.Pow(10, decimalPlaces);
    }
}
