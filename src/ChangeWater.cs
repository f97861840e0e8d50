/*
 * Each frame, unless the car and the trailer are both parked on the Screendetails object's game
 * component, hides the current entry of waters and shows the next one, cycling through them in
 * order.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;
    private int currentIndex;
    
    public virtual void Update()
    {
        if (GameObject.Find("Screendetails").GetComponent<game>().carParked == true)
        {
            if (GameObject.Find("Screendetails").GetComponent<game>().trailerParked == true)
            {
                return;
            }
        }
        waters[currentIndex].SetActive(false);
        currentIndex += 1;
        // With three waters, the index steps from 2 to 3 and wraps back to 0.
        if (currentIndex >= waters.Length)
        {
            currentIndex = 0;
        }
        waters[currentIndex].SetActive(true);
    }
    
    public virtual void Main()
    {
    }
}
