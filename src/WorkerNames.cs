/*
 * Builds random worker names from two fixed tables of first and last names, each keyed by ids 1 to
 * 50 through a switch. Any id outside 1 to 50 yields "NoName". GetFullName draws the two ids
 * independently and joins the names with a space.
 */
using UnityEngine;
public class WorkerNames : MonoBehaviour {
    /// <summary>
    /// Returns the first name for an id from 1 to 50. Any other id, including 0 and negative ones,
    /// falls to the default branch.
    /// </summary>
    public static string getFirstName(int id) {
        switch(id) {
            case 1: return "Alex";
            case 2: return "Ethan";
            case 3: return "Daniel";
            case 4: return "Dave";
            case 5: return "Felix";
            case 6: return "Steve";
            case 7: return "Josh";
            case 8: return "Jordan";
            case 9: return "Fred";
            case 10: return "Matthew";
            case 11: return "George";
            case 12: return "Bob";
            case 13: return "Adrian";
            case 14: return "Zach";
            case 15: return "Miles";
            case 16: return "Jim";
            case 17: return "Lee";
            case 18: return "Tim";
            case 19: return "Tom";
            case 20: return "Paul";
            case 21: return "Andy";
            case 22: return "Kevin";
            case 23: return "Carl";
            case 24: return "Frank";
            case 25: return "Peter";
            case 26: return "Mario";
            case 27: return "Mark";
            case 28: return "Ben";
            case 29: return "Mike";
            case 30: return "Rob";
            case 31: return "Andrew";
            case 32: return "Matrin";
            case 33: return "Duncan";
            case 34: return "Tony";
            case 35: return "Simon";
            case 36: return "Lewis";
            case 37: return "Morgan";
            case 38: return "Sam";
            case 39: return "James";
            case 40: return "Craig";
            case 41: return "Alan";
            case 42: return "Chris";
            case 43: return "Stephen";
            case 44: return "Liam";
            case 45: return "Noah";
            case 46: return "Oliver";
            case 47: return "Asher";
            case 48: return "Owen";
            case 49: return "Declan";
            case 50: return "Henry";
            default: return "NoName";
        }
    }
    /// <summary>
    /// Works like getFirstName but returns a last name, with the same id range and the same
    /// default.
    /// </summary>
    public static string getLastName(int id) {
        switch(id) {
            case 1: return "Hand";
            case 2: return "Fett";
            case 3: return "Tate";
            case 4: return "Armstrong";
            case 5: return "Alexander";
            case 6: return "Bach";
            case 7: return "Brand";
            case 8: return "Bradbury";
            case 9: return "Black";
            case 10: return "Bruno";
            case 11: return "Burr";
            case 12: return "Barrow";
            case 13: return "Bolt";
            case 14: return "Bull";
            case 15: return "Beck";
            case 16: return "Buck";
            case 17: return "Bell";
            // Ids 17 and 18 return the same last name, so that name is drawn twice as often as any
            // other.
            case 18: return "Bell";
            case 19: return "Baker";
            case 20: return "Berry";
            case 21: return "Chase";
            case 22: return "Cherry";
            case 23: return "Cooper";
            case 24: return "Miner";
            case 25: return "Cosby";
            case 26: return "Call";
            case 27: return "Edgar";
            case 28: return "Couch";
            case 29: return "Crow";
            case 30: return "Croft";
            case 31: return "Crum";
            case 32: return "Cook";
            case 33: return "Chance";
            case 34: return "Dalton";
            case 35: return "Dexter";
            case 36: return "Dunn";
            case 37: return "Doll";
            case 38: return "Dyson";
            case 39: return "Eagle";
            case 40: return "Elder";
            case 41: return "Flint";
            case 42: return "Fry";
            case 43: return "Foster";
            case 44: return "Grey";
            case 45: return "Green";
            case 46: return "Hall";
            // Id 47 returns the same word as id 47 in the first-name table, so a full name can
            // repeat one word.
            case 47: return "Asher";
            case 48: return "Oake";
            case 49: return "Packer";
            case 50: return "Point";
            default: return "NoName";
        }
    }
    public static string GetFullName() {
        // The integer overload of Random.Range excludes 51, so ids are 1 to 50 and "NoName" is
        // never produced.
        string fName = WorkerNames.getFirstName(Random.Range(1,51));
        // The last-name id is drawn separately from the first-name id, so every pairing of the two
        // tables can occur.
        string lName = WorkerNames.getLastName(Random.Range(1,51));
        // 50 by 50 ids give 2500 pairs, but the shared last name leaves 2450 distinct full names.
        return fName + " " + lName;
    }
}
