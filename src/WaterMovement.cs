/*
 * Scrolls the renderer material's _WaveOffset each frame, unless the car and the trailer are both
 * parked on Screendetails.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed;
    public float alpha;
    public float waveScale;
    
    public virtual void Update()
    {
        float k;
        float l;
        if (GameObject.Find("Screendetails").GetComponent<game>().carParked == true)
        {
            if (GameObject.Find("Screendetails").GetComponent<game>().trailerParked == true)
            {
                return;
            }
        }
        // Integer arguments give a new k from 1 to 49 and l from 10 to 29 each frame, so the
        // offset jitters.
        k = UnityEngine.Random.Range(1, 50);
        l = UnityEngine.Random.Range(10, 30);
        alpha = transform.position.z / waveScale;
        // cos(alpha + pi/2) equals -sin(alpha), so the offset is -sin(alpha) times l minus
        // Time.time times k times 40.
        GetComponent<Renderer>().material.SetFloat("_WaveOffset", Mathf.Cos(alpha + Mathf.PI / 2) * l - Time.time * k * 40);
    }
    
    public virtual void Main()
    {
    }
}
