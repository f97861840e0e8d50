/*
 * Unity component that holds scene references and numeric settings as public fields, which Unity
 * serializes and shows in the Inspector; its Start, trigger and generator methods have empty
 * bodies, so it stores these values without acting on them.
 */
using UnityEngine;

using System;
using System.Timers;
using UnityEngine.UI;

#pragma warning disable 414, 219

[Serializable]
public class TrafficController : MonoBehaviour
{

    public GameObject player;
    public GameObject[] cars;
    public GameObject[] Respawnpositions;
    public GameObject startp;

    public float[] ArrayX ;
    public float[] ArrayZdist ;

    /// <summary>
    /// Both lists are created at declaration, so they are never null, even before Start runs.
    /// </summary>
    public UnityScript.Lang.Array dummyarray = new UnityScript.Lang.Array();
    public UnityScript.Lang.Array randomdistances = new UnityScript.Lang.Array();

    public float z = 0.0f;
    public float x = 0.0f;
    public int y = 0;
    public int t1 = 0;
    public int counter = 0;
    public int booleanindex = 0;
    public int t = 0;
    public int roundNumber = 0;

    public int trafficgenerationcount = 0;

    public int trafficplacement = 0;


    // Use this for initialization
    public virtual void Start()
    {

    }

    /// <summary>
    /// Unity calls this when another collider enters this object's trigger collider.
    /// </summary>
    public virtual void OnTriggerEnter(Collider collision)
    {

    }

    public virtual void randomgenerator()
    {

    }

    public virtual void Main()
    {



    }
}
