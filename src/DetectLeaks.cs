using UnityEngine;
using System.Collections.Generic;
using System;

// ---------------------------------------------------------
// Monitoring the amount of the all number of the classes from Unity System
// It seems very useful to detect memory leaks
// ---------------------------------------------------------

public class DetectLeaks : MonoBehaviour
{
    // ---------------------------------------------------------
    // Sorting the order of the classes
    // ---------------------------------------------------------
    static Comparison<KeyValuePair<string, int>> hp = delegate(KeyValuePair<string, int> firstPair, KeyValuePair<string, int> nextPair)
    {
        // The arguments are swapped to sort in descending order by count.
        return nextPair.Value.CompareTo(firstPair.Value);
    };

    // ---------------------------------------------------------
    // Constructor
    // ---------------------------------------------------------
    public DetectLeaks()
    {
    }

    // ---------------------------------------------------------
    // Show All Information when it comes to the classes
    // ---------------------------------------------------------
    public static void OnGUI()
    {
        // Retrieving all of information from the unity class
        UnityEngine.Object[] objects = UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.Object));

        // definition of the stl container which keeps tracking all of classes
        Dictionary<string, int> dict = new Dictionary<string, int>();

        // checking all of classes
        foreach (UnityEngine.Object obj in objects)
        {
            // classtype
            string nameType = obj.GetType().ToString();

            // Counting is done by runtime type name, so each concrete type gets its own row.
            if (dict.ContainsKey(nameType))
            {
                // increasing the number of the classes
                dict[nameType]++;
            }
            else
            {
                // New class
                dict[nameType] = 1;
            }
        }

        // copying the number of the classes
        List<KeyValuePair<string, int>> aList = new List<KeyValuePair<string, int>>(dict);

        // Detecting the classes which has the most big number
        aList.Sort(hp);

        // Showing all of informations
        foreach (KeyValuePair<string, int> pair in aList)
        {
            // Screen Log System
            ScreenLogSystem.SetString(pair.Key + ": " + pair.Value);
            // Draws after each entry, so it must be called from within an OnGUI pass.
            ScreenLogSystem.OnGUIDraw();
        }
    }

}
