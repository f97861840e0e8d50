/*
 * Holds four on-screen GUI button textures, a pressed flag for each and two integer counters,
 * while its FixedUpdate, Update and Main bodies are empty.
 */
using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

[Serializable]
public class Car : MonoBehaviour
{
    public GUITexture leftbtnTexture;
    public GUITexture rightbtnTexture;
    public GUITexture forwardbtnTexture;
    public GUITexture backwardbtnTexture;
    private bool leftpressed;
    private bool rightpressed;
    private bool forwardpressed;
    private bool backwardpressed;
    private int i;
    private int j;
    
    public virtual void FixedUpdate()
    {
    }
    
    public virtual void Update()
    {
    }
    
    public virtual void Main()
    {
    }
}
