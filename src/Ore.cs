/*
 * Holds ore counts and prices in 13-slot arrays indexed by type, along with a refinery multiplier.
 * Refinery workers raise the multiplier and it fades back toward 1 over time. Prices are redrawn
 * every 25 to 34 seconds while the game runs, and only types 2 to 11 ever get a price, so the
 * other slots sell for nothing. Selling adds price times multiplier times amount to Money and
 * removes that amount from the count.
 */
using UnityEngine;
public class Ore : MonoBehaviour {
    public double time = 0;
    public float timeTillUpdate;
    private int[] ore = new int[13];
    private float[] price = new float[13];
    public float refineryValue = 1;
	// Update is called once per frame
	void Update () {
        if (GUIScript.isRunning) {
            // The excess above 1 shrinks in proportion to itself, then is floored at 1. For
            // example, 1.2 over 0.02 seconds becomes 1.198.
            refineryValue -= (refineryValue - 1)*Time.deltaTime*0.5f;
            if(refineryValue < 1) {
                refineryValue = 1;
            }
            time += Time.deltaTime;
            timeTillUpdate -= Time.deltaTime;
            if (timeTillUpdate <= 0) {
                // Adding keeps the overshoot, and the integer overload gives a whole number from
                // 25 to 34.
                timeTillUpdate += Random.Range(25, 35);
                // Each price is a base plus a sine swing of ±0.5 plus whole-number noise from the
                // integer overload, which excludes its upper bound, rounded to cents. For example,
                // type 2 stays between 38.5 and 40.5.
                price[2] = Mathf.RoundToInt((Mathf.Sin((float)time * 27)/2 + 40 + Random.Range(-1, 1))*100)/100f;
                price[3] = Mathf.RoundToInt((Mathf.Sin((float)time * 40)/2 + 70 + Random.Range(-2, 2))*100)/100f;
                price[4] = Mathf.RoundToInt((Mathf.Sin((float)time * 23)/2 + 70 + Random.Range(-2, 2))*100)/100f;
                price[5] = Mathf.RoundToInt((Mathf.Sin((float)time * 16)/2 + 70 + Random.Range(-2, 2))*100)/100f;
                price[6] = Mathf.RoundToInt((Mathf.Sin((float)time * 31)/2 + 100 + Random.Range(-2, 2))*100)/100f;
                price[7] = Mathf.RoundToInt((Mathf.Sin((float)time * 10)/2 + 150 + Random.Range(-2, 2))*100)/100f;
                price[8] = Mathf.RoundToInt((Mathf.Sin((float)time * 25)/2 + 400 + Random.Range(-20, 20))*100)/100f;
                price[9] = Mathf.RoundToInt((Mathf.Sin((float)time * 33)/2 + 400 + Random.Range(-20, 20))*100)/100f;
                price[10] = Mathf.RoundToInt((Mathf.Sin((float)time * 19)/2 + 400 + Random.Range(-20, 20))*100)/100f;
                price[11] = Mathf.RoundToInt((Mathf.Sin((float)time * 2)/2 + 1000 + Random.Range(-40, 40))*100)/100f;
            }
        }
	}
    public void addRefineryValue() {
        // Each refinery cycle adds 0.02, so ten cycles lift the multiplier from 1 to 1.2 before it
        // fades.
        refineryValue += 0.02f;
    }
    public int getOre(byte type) {
        return ore[type];
    }
    public void addOre(byte type, int amount) {
        ore[type] += amount;
    }
    public void subOre(byte type, int amount) {
        ore[type] -= amount;
    }
    public void setOre(byte type, int amount) {
        ore[type] = amount;
    }

    public void sellOre(byte type, int amount) {
        // For example, price 40, multiplier 1.1 and amount 3 add 132.
        Money.AddMoney(price[type] * refineryValue * amount);
        subOre(type,amount);
    }
    public void sellAllOre() {
        // Muted, so selling every type plays no sound. Each count is reduced by itself, leaving
        // zero.
        for(int i = 2; i < 12; i++) {
            Money.AddMoney(price[i] * getOre((byte)i) * refineryValue, true);
            subOre((byte)i,getOre((byte)i));
        }
    }

    public float getPrice(byte type) {
        return price[type];
    }
}
