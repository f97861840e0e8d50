using UnityEngine;
using UnityScript;
using System;
using UnityScript.Lang;

/// <summary>
/// A touch stick or pad. The touch device sets position, each axis -1 to 1, and tapCount; the
/// controls read them and set tapCount back.
/// </summary>
[Serializable]
public class Joystick : MonoBehaviour
{
    public bool touchPad;
    [HideInInspector]
    public Vector2 position;
    [HideInInspector]
    public int tapCount;
    
    public virtual void Main()
    {
    }
}
