/*
 * While stop is 1, shows a vehicle info label whose height grows with each OnGUI call, and stops
 * drawing it once stop becomes 2. Start halts the tires animation by setting its speed to 0.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class simplecarmotion : MonoBehaviour
{
    public int bikeselected;
    public int bikecrossed;
    public int stop;
    public GameObject player;
    public GUIStyle style;
    public int y;
    
    public virtual void Start()
    {
        transform.GetComponent<Animation>()["tires"].speed = 0;
    }
    
    public virtual void Update()
    {
        switch (stop)
        {
        case 1:
        {
            // While stop is 1, Update resets y to 0 every frame, so the label's growth starts
            // again each frame.
            y = 0;
            break;
        }
        case 2:
        {
            break;
        }
        }
    }
    
    public virtual void OnGUI()
    {
        switch (stop)
        {
        case 1:
        {
            switch (bikeselected)
            {
            case 0:
            {
                // Height is 1 plus y quarters of the screen, using integer division: with a screen
                // height of 800 and y at 2, it is 401.
                GUI.Label(new Rect(Screen.width / 2 - 282, 0, 1144 - 282, 1 + y * Screen.height / 4), "Boat \n"+"Max Speed=0 MPH \n"+"Load=0 \n"+"Boundaries=Many", style);
                y += 1;
                break;
            }
            case 1:
            {
                GUI.Label(new Rect(Screen.width / 2 - 282, 0, 1144 - 282, 1 + y * Screen.height / 4), "Car \n"+"Max Speed=130 MPH \n"+"Load=100 \n"+"Boundaries=Many", style);
                y += 1;
                break;
            }
            }
            // At y 4, stop becomes 2, which neither Update nor OnGUI acts on, so the label is no
            // longer drawn; any bikeselected other than 0 or 1 draws nothing and leaves y
            // unchanged.
            if (y == 4)
            {
                stop = 2;
            }
            break;
        }
        }
    }
    
    public virtual void OnCollisionEnter(Collision collision)
    {
    }
    
    public virtual void Main()
    {
    }
}
